namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>Base of the generated object classes (ObjClass*).</summary>
    public class MelmevioObject : HodgeObject
    {
        public MelmevioObject(object parent, ushort classId, uint address, string name)
            : base(parent, classId, address, name)
        {
        }
    }
}
