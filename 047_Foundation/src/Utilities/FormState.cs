using System.Drawing;
using System.Windows.Forms;
using Foundation;

namespace Utilities
{
    /// <summary>
    /// How an open panel is restored with the venue: which panel, its kind, window state and
    /// location, and whether it floats.
    /// </summary>
    public class FormState
    {
        public FormState(FormId formId, FormTypes formType)
        {
            FormId = formId;
            FormType = formType;
        }

        public FormId FormId { get; private set; }
        public FormTypes FormType { get; private set; }
        public FormWindowState WindowState { get; set; }
        public Point Location { get; set; }
        public bool IsFloating { get; set; }
        public bool IsRecyclePoint { get; set; }
        public bool LoadInDesigner { get; set; }
    }

    /// <summary>
    /// Where a hosted panel goes: docked in the application or floating.
    /// </summary>
    public enum FormStates
    {
        Docked,
        Floating
    }
}
