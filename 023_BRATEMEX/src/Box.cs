using System.Runtime.InteropServices;

namespace BRATEMEX
{
    /// <summary>
    /// One cabinet of the drawn array: its corners, aperture and centre in array coordinates,
    /// its splay angle to the box above (SA), inclination and actual pointing angle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class Box
    {
        public float X_top_of_box;
        public float Y_top_of_box;
        public float X_bottom_of_box;
        public float Y_bottom_of_box;
        public float X_top_of_aperture;
        public float Y_top_of_aperture;
        public float X_bottom_of_aperture;
        public float Y_bottom_of_aperture;
        public float X_center_point;
        public float Y_center_point;
        public float SA;
        public float Inclination_angle;
        public float Actual_pointing_angle;
    }
}
