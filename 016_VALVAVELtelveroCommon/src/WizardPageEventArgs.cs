/*
 * Wraps a single WizardPage given at construction, exposed read-only through Page.
 */
using System.Windows.Forms;

namespace VALVAVEL.telvero.Common
{
    public class WizardPageEventArgs
    {
        public WizardPageEventArgs(WizardPage page)
        {
            _page = page;
        }

        WizardPage _page;
        public WizardPage Page
        {
            get { return _page; }
        }
    }
    
}
