/*
 * A Caliburn screen that records its last active mode and reclaims it when activated.
 */
using System;

namespace Foundation.Interfaces
{
    public interface ISpanMultipleModes : Caliburn.Micro.IScreen
    {
        void RecordMyLastActiveMode(Enum mode);
        void ReclaimModeOnActivate();
    }
}
