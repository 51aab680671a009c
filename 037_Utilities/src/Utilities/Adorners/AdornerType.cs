namespace Utilities.Adorners
{
    /// <summary>
    /// enum representing all of the available Canvas adorner types
    /// </summary>
    public enum AdornerType
    {
        /// <summary>
        /// Enum order sets the integer values, so reordering changes any stored or compared number.
        /// </summary>
        AlignmentAdorner,
        EqualDistanceExtender,
        EqualDistanceIndicator,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow
    };
    }
