/*
 * Project payload string with encryption flags; both constructors leave Data empty when given
 * null.
 */
namespace LACModel
{
    public class ProjectData : BaseData
    {
        public bool Encrypted { get; set; }
        public int EncryptVersion { get; set; }
        
        public ProjectData() : base(null) { }

        public ProjectData(string data = null) : base(data)
        {
            Encrypted = false;
            EncryptVersion = 0;
        }
    }
}
