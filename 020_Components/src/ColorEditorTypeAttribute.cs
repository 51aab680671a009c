using System;

namespace Components
{
    /// <summary>
    /// Tells the property grid's color editor which kind of value the property holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColorEditorTypeAttribute : Attribute
    {
        public enum EditorTypes
        {
            Color,
            Brush
        }

        public ColorEditorTypeAttribute(EditorTypes editorType)
        {
            EditorType = editorType;
        }

        public EditorTypes EditorType { get; private set; }
    }
}
