/*
 * Disposable speaker-tuning mediator that handles mode-changed messages, holds settable diagnostic
 * text and can mark its tuning data as old.
 */
using System;

namespace Foundation.Interfaces
{
    public interface ISpeakerTuningMediator : IHaveDefaultState, IDependency, IDisposable,IHandleModeChanged<IModeChangedMessage>
    {
        string DiagnosticText { get; set; }
        bool HasOldTuningData { get; }
        void SetTuningDataOld(bool fromDebugRibbon);
    }
}
