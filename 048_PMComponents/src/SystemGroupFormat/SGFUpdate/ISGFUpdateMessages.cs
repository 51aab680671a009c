/*
 * Shows a confirmation that returns update options, or shows an error message.
 */
namespace PMComponents.SystemGroupFormat.SGFUpdate
{
    public interface ISGFUpdateMessages
    {
        ISGFUpdateOptions ShowConfirmationMessage(bool showOptions);
        void ShowErrorMessage(string message);
    }
}
