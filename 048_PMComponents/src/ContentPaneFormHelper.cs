/*
 * Static lookups over Infragistics dock panes. Some unwrap the WinForms forms hosted in a
 * WindowsFormsHost. Others walk up the logical tree of parents to find an enclosing Window,
 * PaneToolWindow or TabGroupPane. Each lookup returns null when the expected host, child or
 * ancestor is not found; callers must check for it.
 */
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Components;
using TELTANEX.VALRIBEX.Controls;
using Infragistics.Windows.DockManager;
using System.Windows.Forms.Integration;

using System.Windows;
using System.Windows.Controls;

using Foundation;
using Storage;

namespace PMComponents
{
    public sealed class ContentPaneFormHelper
    {
        /// <summary>
        /// Only the first ContentPane in the split pane is examined. Its result is returned even
        /// when that result is null, and later panes are not searched.
        /// </summary>
        public static TeltaNexFormBase GetTeltaNexFormSplitPanes(SplitPane splitPane, bool skipDesignerPanes)
        {
            for (int i = 0; i < splitPane.Panes.Count; i++)
            {
                ContentPane inputPane = splitPane.Panes[i] as ContentPane;
                if (inputPane != null)
                {
                    return GetTeltaNexFormBasePanes(inputPane, skipDesignerPanes);
                }
            }
            return null;
        }
        
        public static Form GetFormFromPane (object viewToAdd)
        {
            // Only a WinForms Form yields a result; a plain Control or a WPF object gives null.
            System.Windows.Forms.Control childControl = viewToAdd as System.Windows.Forms.Control;
            if (childControl != null)
            {
                Form formToAdd = childControl as Form;
                if (formToAdd != null)
                {
                    return formToAdd;
                }
            }

            return null;
        }

        public static TeltaNexFormBase GetTeltaNexFormBasePanes(ContentPane inputPane)
        {
            return GetTeltaNexFormBasePanes(inputPane, false);
        }

        /// <summary>
        /// A ControlPanelForm is unwrapped to its CustomForm, or skipped entirely when
        /// skipDesignerForms is true. Any other hosted TeltaNexFormBase is returned as is.
        /// </summary>
        public static TeltaNexFormBase GetTeltaNexFormBasePanes(ContentPane inputPane, bool skipDesignerForms)
        {
            WindowsFormsHost host = inputPane.Content as WindowsFormsHost;
            if (host == null)
            {
                return null;
            }

            ControlPanelForm ctrlForm = host.Child as ControlPanelForm;
            TeltaNexFormBase customForm = host.Child as TeltaNexFormBase;

            // A ControlPanelForm with no CustomForm returns null here, not the panel itself.
            if (ctrlForm != null)
            {
                if (skipDesignerForms)
                {
                    return null;
                }
            
                customForm = ctrlForm.CustomForm;
                if (customForm != null)
                {
                    return customForm;
                }
            }
            else if (customForm != null)
            {
                return customForm;
            }
 
            return null;
        }

        /// <summary>
        /// Returns the content unchanged when it is a WindowsFormsHost and null otherwise. The
        /// formID argument plays no part in the result.
        /// </summary>
        public static WindowsFormsHost GetDockablePanes(object inputPaneContent, int formID)
        {
            WindowsFormsHost host = inputPaneContent as WindowsFormsHost;
            if (host != null)
            {
                return host;
            }

            return null;
        }

        /// <summary>
        /// WindowsFormsHost derives from FrameworkElement, not System.Windows.Controls.Control, so
        /// the first check does not catch it. In that case its WinForms child is returned instead
        /// of the host.
        /// </summary>
        public static object GetDockableControls(object inputPaneContent, int formID)
        {
            System.Windows.Controls.Control control = inputPaneContent as System.Windows.Controls.Control;
            if (control != null)
            {
                return control;
            }

            if (inputPaneContent is WindowsFormsHost)
                return (inputPaneContent as WindowsFormsHost).Child;

            return null;
        }

        public static ControlPanelForm GetControlPanelFormFromPane(ContentPane inputPane)
        {

            // Unlike GetTeltaNexFormBasePanes, this lookup accepts a null pane.
            if (inputPane == null)
                return null;

            WindowsFormsHost host = inputPane.Content as WindowsFormsHost;
            if (host == null)
            {
                return null;
            }

            return host.Child as ControlPanelForm;
        }

        public static System.Windows.Window GetParentWindow(SplitPane splitPane)
        {
            if (splitPane == null)
            {
                return null;
            }

            // The walk starts at the split pane's parent. It follows FrameworkElement.Parent, the
            // logical parent, and stops with null as soon as a parent is not a FrameworkElement.
            FrameworkElement element = splitPane.Parent as FrameworkElement;
            while (element != null)
            {
                System.Windows.Window window = element as System.Windows.Window;
                if (window != null)
                {
                    return window;
                }

                element = element.Parent as FrameworkElement;
            }

            return null;
        }

        /// <summary>
        /// This overload tests the starting element itself before moving up, so an element that is
        /// a PaneToolWindow returns itself.
        /// </summary>
        public static PaneToolWindow GetParentWindow(FrameworkElement element)
        {
            while (element != null)
            {
                PaneToolWindow window = element as PaneToolWindow;
                if (window != null)
                {
                    return window;
                }

                element = element.Parent as FrameworkElement;
            }

            return null;
        }


        /// <summary>
        /// Like the walk above, this one includes the starting element and returns the nearest
        /// TabGroupPane.
        /// </summary>
        public static TabGroupPane GetParentTab (FrameworkElement element)
        {
            while (element != null)
            {
                TabGroupPane tab = element as TabGroupPane;
                if (tab != null)
                {
                    return tab;
                }

                element = element.Parent as FrameworkElement;
            }

            return null;
        }
    }
}
