/*
 * Panel adapter contract reporting whether the panel is a user-made custom one.
 */
namespace Foundation.Interfaces
{
    public interface IPanelAdapter
    {
        bool IsUserMadeCustomPanel { get; }
    }
}
