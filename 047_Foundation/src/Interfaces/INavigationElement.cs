namespace Foundation.Interfaces
{
    /// <summary>The venue navigation element; RulesEventActive turns its reaction to rule events on or off.</summary>
    public interface INavigationElement : IHaveDefaultState
    {
        bool RulesEventActive { set; }
    }
}
