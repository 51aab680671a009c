using System.Windows.Forms;
using Foundation;

namespace Utilities
{
    /// <summary>
    /// A device panel as handed to the application to show: the WinForms form, the id of the
    /// object it shows, the kinds of panel the device offers and the kind this one is.
    /// </summary>
    public class FormProxy
    {
        public FormProxy(Control form, FormId formId, FormsAvailable formsAvailable, FormTypes formType)
        {
            Form = form;
            FormId = formId;
            FormsAvailable = formsAvailable;
            FormType = formType;
        }

        public Control Form { get; private set; }

        public FormId FormId { get; private set; }

        public FormsAvailable FormsAvailable { get; private set; }

        public FormTypes FormType { get; private set; }
    }
}
