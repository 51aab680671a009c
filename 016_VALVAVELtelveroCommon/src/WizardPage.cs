using System.Windows.Forms;

namespace VALVAVEL.telvero.Common
{
    /// <summary>One page of a wizard.</summary>
    public class WizardPage : Panel
    {
    }
}
