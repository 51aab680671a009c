using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;

namespace CybeVel
{
    /// <summary>
    /// ******************** ENTIRE MODULE HIDDEN
    /// </summary>
    public class OutputModulePPA : CrownBenelux.CrownBeneluxOutput
    {
    }
}
