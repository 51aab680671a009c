/*
 * A change applied in steps to an observable grid collection, with rules for halting, invalidating
 * or running alongside other changes, and a finish callback.
 */
using System;

namespace WiringUI
{
    public interface IGridChange<T>
    {
        bool InProgress { get; }

        void ApplySomeChanges();
            
        IObservableGridCollection<T> CollectionToOperateOn { set; }

        bool IsHaltedAndReplacedBy(IGridChange<T> change);
        bool IsInvalidWhenImmediatelyAfter(IGridChange<T> change);
        bool CanRunInParallelWith(IGridChange<T> change);

        void SubscribeForFinishNotification(Action callback);

        string DisplayName { get; }
    }
}
