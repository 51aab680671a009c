using System;

namespace PMShell
{
    /// <summary>
    /// The ribbon's sub-item support, one instance for routing and guard notification: a Notify
    /// is passed on to whoever listens for that enum type's sub-items.
    /// </summary>
    public class SubItemManager : IActionRouterFactory, IRibbonSubItemNotifier
    {
        public event Action<Type> GuardsChanged;

        public void Notify(Type subItemType)
        {
            GuardsChanged?.Invoke(subItemType);
        }
    }
}
