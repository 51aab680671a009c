using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Defines methods used to tie the phone book handlers to the embedded browser's script HTML handlers.
    /// </summary>
    public interface IBrowserNavigator
    {
        /// <summary>
        /// Navigates the shared venue browser to a given path.
        /// </summary>
        /// <param name="venuePath">Path to the venue within the shared folder.</param>
        /// <returns>True if successful.</returns>
        bool NavigateToVenue(string venuePath);

        /// <summary>
        /// Navigates the user to the selected panel.
        /// </summary>
        /// <param name="formState">FormState object used by the browser script handler.</param>
        /// <returns>True if successful.</returns>
        bool NavigateToPanel(FormState formState);
    }
}
