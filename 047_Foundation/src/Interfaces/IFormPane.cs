using System.Drawing;
using System.Windows.Forms;
using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A pane that hosts a device panel form: the form, what it shows, its kind, where it is and
    /// whether it floats or may be recycled.
    /// </summary>
    public interface IFormPane
    {
        Control Form { get; }

        FormId FormId { get; }

        FormTypes FormType { get; }

        bool IsFloating { get; }

        bool IsRecycable { get; }

        Point Location { get; }
    }
}
