using System.Xml.Linq;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// This is a drag source, so a template can be dragged like other toolbox items.
    /// </summary>
    public interface IPMLineArrayTemplateInfo : IDragSource
    {
        XElement TheTemplate { get; }
        string ToolboxName { get; }//Display name in Toolbox
        string Detail { get; }//Extra info for tooltip or ?
        string ImagePath { get; }//path to filebacked image, if any
        bool IsSVG { get; }//indicate whether image is svg (vector) or bitmap (based on file extension)
        BitmapImage Image { get; }//bitmaps are in memory, ready to go.
        bool IsVariableCount { get; }//does this array allow the user to change the number of elements
        bool IsLACImport { get; }//user is creating a LAC array

        /// <summary>
        /// StackCount is the only settable member here. Every other value is fixed by the template.
        /// </summary>
        int StackCount { get; set; }

        IEnumerable<KeyValuePair<string, XElement>> GetTemplates();
    }
}
