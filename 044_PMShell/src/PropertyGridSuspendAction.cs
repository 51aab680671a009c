using Foundation;

namespace PMShell
{
    /// <summary>
    /// Holds back the property grid's updates on selection and value changes (UI activity) while a
    /// venue is loaded, until disposed.
    /// </summary>
    public class PropertyGridSuspendAction : SuspendAction
    {
        public PropertyGridSuspendAction() : base(SuspendActionType.UIActivity)
        {
        }
    }
}
