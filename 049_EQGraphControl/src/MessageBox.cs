/*
 * Exposes BaseMessageBox's behaviour under the name MessageBox, adding nothing.
 */
using LACUtilities;

namespace EQGraphControl
{
    public class MessageBox: BaseMessageBox
    {
        /// <summary>
        /// Only implicitly calls BaseMessageBox's parameterless constructor.
        /// </summary>
        public MessageBox()
        {
        }
    }
}
