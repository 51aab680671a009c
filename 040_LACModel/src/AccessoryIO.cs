
/*
 * Plain data holder for one accessory's type, angle and enabled flag.
 */
namespace LACModel
{
    public class AccessoryIO
    {
        public AccessoryType Type;
        public float Angle;
        public bool IsEnabled;

        public AccessoryIO()
        {
        }
    }
}
