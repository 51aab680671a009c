using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        float SA1 = 0.0F;                              // Shaft angle #1 (witness, safe)
        /// <summary>
        /// Converts metres to feet when UnitsFeet is false.
        /// </summary>
        const float M2Ft = 3.281F;

        private DoubleBufferPanel panelTopFrame;
        private System.Windows.Forms.RadioButton rbSinglePointYes;
        private System.Windows.Forms.RadioButton rbSinglePointNo;

        float _cgXaxis1 = 0.0F;                    // (Loaded single pt CG) - (design single pt CG) 
        Data _data;
        int nErrHole1 = -1;
        int nErrHole2 = -1;
        /// <summary>
        /// Bar length is 15.88 - (pos - 1) * 3 feet, so 5 gives 3.88 and adds the adapter bar;
        /// below 5, 5 - pos extra holes are drawn.
        /// </summary>
        int _extBarPos = 5;
        Rigging RiggingTop;
        int FrontRigPoint = 0;                          // For solid point display
        int RearRigPoint = 0;

        public bool UnitsFeet { get; }
    }
}
