/*
 * Read-only properties return the program's message texts and images. Each property builds its
 * value on every access, so nothing is cached or shared between callers.
 */
using System.Drawing;

namespace BRATEMEX.Properties
{
    /// <summary>
    /// The program's strings and images. The .resx is not in the tree: the messages are written
    /// from where they are shown, and the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Rigging notes, one per frame or box combination. The "a" variants give the same note for
        /// the II model.
        /// </summary>
        internal static string BlockMessage1 => "Block note: use the front and rear pick points of the top frame only.";
        internal static string BlockMessage2 => "Block note: the short frame takes the front pick point only.";
        internal static string BlockMessage3 => "Block note: use the pull-back frame for the bottom of the array.";
        internal static string BlockMessage4 => "Reversed top frame: check the pick points against the reversed hole positions.";
        internal static string BlockMessage5 => "VT4883: suspend from the VT4883 array frame only.";
        internal static string BlockMessage6 => "VT4886 with AF: use the array frame pick points.";
        internal static string BlockMessage7 => "VT4886 with SF below: the short frame carries the rear load.";
        internal static string BlockMessage8 => "V25-CS with AF/SF: use the V25 adapter on the frame.";
        internal static string BlockMessage8a => "V25-II-CS with AF/SF: use the V25 adapter on the frame.";
        internal static string BlockMessage9 => "V25-CS: use the V25 array frame.";
        internal static string BlockMessage9a => "V25-II-CS: use the V25 array frame.";
        /// <summary>
        /// Errors come as a headline ("a") followed by one or more remedy lines ("b", "c") with the
        /// same number.
        /// </summary>
        internal static string ErrorMessage1a => "Box rigging load exceeds the rating.";
        internal static string ErrorMessage1b => "Reduce the number of boxes or change the angles.";
        internal static string ErrorMessage2a => "Ground stack is unstable.";
        internal static string ErrorMessage2b => "The centre of gravity falls outside the base.";
        internal static string ErrorMessage3a => "Frame load exceeds the rating.";
        internal static string ErrorMessage3b => "Move the pick point or reduce the number of boxes.";
        internal static string ErrorMessage3c => "Use two-point suspension or reduce the number of boxes.";
        internal static string ErrorMessage4a => "Pull-back load exceeds the rating.";
        internal static string ErrorMessage4b => "Reduce the pull-back angle or the number of boxes.";
        internal static string ErrorMessage4c => "Use the V25 pull-back frame or reduce the number of boxes.";
        internal static string ErrorMessage5a => "Push force on the bottom box.";
        internal static string ErrorMessage5b => "The array needs a pull-back on the bottom box.";
        internal static string WarningOnEnd => "Stacked on end: only boxes of one type can be used.";
        /// <summary>
        /// The leading newline puts the question on its own line when this text is appended to
        /// another message.
        /// </summary>
        internal static string WarningVTX2 => "\nDo you want to continue?";
        /// <summary>
        /// The spaces at each end let this text sit between two box type names without extra
        /// padding.
        /// </summary>
        internal static string WarningVTX4b => " boxes will be replaced by ";
        /// <summary>
        /// The leading space lets it follow a box type name directly.
        /// </summary>
        internal static string WarningVTX5b => " cannot be mixed in one array.";
        internal static string WarningVTX6 => "Changing the box type resets the array frames.\nDo you want to continue?";
        internal static string WarningVTX8 => "Maximum box count exceeded for this box type.";
        internal static string Printout20 => "Upper pin";
        internal static string Printout21 => "Lower pin";

        /// <summary>
        /// A new Bitmap is created on each access, so the caller owns it and should dispose it. A
        /// new Bitmap of this size is fully transparent.
        /// </summary>
        internal static Bitmap F10000Hz => new Bitmap(48, 16);
        internal static Bitmap JBLlogoPrint => new Bitmap(120, 40);
    }
}
