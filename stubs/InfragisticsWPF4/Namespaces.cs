// Stands in for the Infragistics WPF controls: namespaces the code names in using directives without using
// any of their types; an internal type in each makes the namespace exist.
namespace Infragistics.Controls.Editors { internal static class NamespaceHolder { } }
namespace Infragistics.Controls.Grids { internal static class NamespaceHolder { } }
namespace Infragistics.Controls.Primitives { internal static class NamespaceHolder { } }
namespace Infragistics.Windows.Helpers { internal static class NamespaceHolder { } }
namespace Infragistics.Windows.Menus { internal static class NamespaceHolder { } }
namespace Infragistics.Windows.DockManager.Dragging { internal static class NamespaceHolder { } }
