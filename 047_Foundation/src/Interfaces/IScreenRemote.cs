/*
 * Contract to show or close a screen, either one optionally undoable; closing can also delete the
 * underlying data.
 */
using System.Windows.Controls;

namespace Foundation.Interfaces
{
    public interface IScreenRemote
    {
        void ShowScreen(bool undoable);
        void CloseScreen(bool undoable, bool deleteUnderlyingData);
    }
}
