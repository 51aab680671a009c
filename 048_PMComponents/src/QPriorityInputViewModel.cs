/*
 * Shortens the priority text from the base Q text view model for display: High becomes Hi, Medium
 * becomes Med, Low stays Low, and any other value shows as empty. Setting the text passes the
 * value to the base unchanged.
 */
using Foundation.Interfaces;
using System.Windows.Controls;

namespace PMComponents
{
    public class QPriorityInputViewModel : Components.QTextViewModel
    {
        #region Constructor
        public QPriorityInputViewModel(IQMultiParameterModel model) : base(model)
        {
        }
        #endregion

        public override string Text
        {
            get
            {
                switch (base.Text)
                {
                    case "High":
                        return "Hi";
                    case "Medium":
                        return "Med";
                    case "Low":
                        return "Low";
                    default:
                        return "";
                }
            }
            set
            {
                base.Text = value;
            }
        }
    }
}
