using System;

namespace PMShell
{
    /// <summary>
    /// Tells the ribbon that the guards of the sub-items keyed by an enum type have changed, so
    /// their enabled state is asked again.
    /// </summary>
    public interface IRibbonSubItemNotifier
    {
        void Notify(Type subItemType);
    }
}
