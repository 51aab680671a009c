using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        float SA1 = 0.0F;                              // Shaft angle #1 (witness, safe)
        /// <summary>
        /// Converts metres to feet when UnitsFeet is false.
        /// </summary>
        readonly float M2Ft = 3.281F;

        private DoubleBufferPanel panelTopFrame;
        private System.Windows.Forms.RadioButton rbSinglePointYes;
        private System.Windows.Forms.RadioButton rbSinglePointNo;

        float _cgXaxis1 = 0.0F;                    // (Loaded single pt CG) - (design single pt CG) 
        Data _data;
    }
}
