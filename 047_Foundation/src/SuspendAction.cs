/*
 * Counts, for each action kind, how many live SuspendAction objects suspend it, so other code can
 * ask whether that kind is currently held off. A kind is one bit of a 128-bit set kept as two
 * ulong words. The constructor walks the set's bits and raises each kind's counter in one static
 * array; Dispose lowers them again, once per instance; ActionIsSuspended is true when any asked
 * kind's counter is above zero. All counter access goes through one lock, so instances on
 * different threads share the same counts. Each constructed instance must be disposed, or its
 * kinds stay suspended.
 */
using System;
using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// Suspends kinds of action while it lives: <c>using (new SuspendAction(types))</c>. Code that
    /// would act asks <see cref="ActionIsSuspended"/> first. Suspensions nest; a kind stays
    /// suspended until every SuspendAction that named it is disposed.
    /// </summary>
    public class SuspendAction : IDisposable
    {
        /// <summary>
        /// A set of action kinds; kinds combine with |. There are more kinds than an enum's 64
        /// bits hold, so the set is kept in two words.
        /// </summary>
        public sealed class SuspendActionType
        {
            /// <summary>
            /// Kinds in Low take one bit each, doubling down the list: ActionsHistory is bit 0 and
            /// SigGenBatchUpdatesAndNotification bit 63.
            /// </summary>
            public static readonly SuspendActionType ActionsHistory = new SuspendActionType(0x1UL, 0x0UL);
            public static readonly SuspendActionType AmplifierTuning = new SuspendActionType(0x2UL, 0x0UL);
            public static readonly SuspendActionType AssociatedMute = new SuspendActionType(0x4UL, 0x0UL);
            public static readonly SuspendActionType BackgroundIdle = new SuspendActionType(0x8UL, 0x0UL);
            public static readonly SuspendActionType BackgroundProcessing = new SuspendActionType(0x10UL, 0x0UL);
            public static readonly SuspendActionType BandpassLinking = new SuspendActionType(0x20UL, 0x0UL);
            public static readonly SuspendActionType BatchLoading = new SuspendActionType(0x40UL, 0x0UL);
            public static readonly SuspendActionType BatchProcessing = new SuspendActionType(0x80UL, 0x0UL);
            public static readonly SuspendActionType BlockMeterContainerRefresh = new SuspendActionType(0x100UL, 0x0UL);
            public static readonly SuspendActionType BlockRefresh = new SuspendActionType(0x200UL, 0x0UL);
            public static readonly SuspendActionType CabinetLaunching = new SuspendActionType(0x400UL, 0x0UL);
            public static readonly SuspendActionType Calibration = new SuspendActionType(0x800UL, 0x0UL);
            public static readonly SuspendActionType CaretakerDirty = new SuspendActionType(0x1000UL, 0x0UL);
            public static readonly SuspendActionType CircuitControlsCreationInProgress = new SuspendActionType(0x2000UL, 0x0UL);
            public static readonly SuspendActionType ClickSim = new SuspendActionType(0x4000UL, 0x0UL);
            public static readonly SuspendActionType CopyAndPaste = new SuspendActionType(0x8000UL, 0x0UL);
            public static readonly SuspendActionType CrownDevices = new SuspendActionType(0x10000UL, 0x0UL);
            public static readonly SuspendActionType CutMove = new SuspendActionType(0x20000UL, 0x0UL);
            public static readonly SuspendActionType DSP = new SuspendActionType(0x40000UL, 0x0UL);
            public static readonly SuspendActionType Database = new SuspendActionType(0x80000UL, 0x0UL);
            public static readonly SuspendActionType DateTimeSet = new SuspendActionType(0x100000UL, 0x0UL);
            public static readonly SuspendActionType DeleteContainer = new SuspendActionType(0x200000UL, 0x0UL);
            public static readonly SuspendActionType Designtime = new SuspendActionType(0x400000UL, 0x0UL);
            public static readonly SuspendActionType Dirty = new SuspendActionType(0x800000UL, 0x0UL);
            public static readonly SuspendActionType DisableAdvancedSpeakerRefresh = new SuspendActionType(0x1000000UL, 0x0UL);
            public static readonly SuspendActionType DoAutoGenInstance = new SuspendActionType(0x2000000UL, 0x0UL);
            public static readonly SuspendActionType Drag = new SuspendActionType(0x4000000UL, 0x0UL);
            public static readonly SuspendActionType EQResetAction = new SuspendActionType(0x8000000UL, 0x0UL);
            public static readonly SuspendActionType Exit = new SuspendActionType(0x10000000UL, 0x0UL);
            public static readonly SuspendActionType FileIO = new SuspendActionType(0x20000000UL, 0x0UL);
            public static readonly SuspendActionType GUI = new SuspendActionType(0x40000000UL, 0x0UL);
            public static readonly SuspendActionType HiQnet = new SuspendActionType(0x80000000UL, 0x0UL);
            public static readonly SuspendActionType HiQnetElementCreation = new SuspendActionType(0x100000000UL, 0x0UL);
            public static readonly SuspendActionType IRM = new SuspendActionType(0x200000000UL, 0x0UL);
            public static readonly SuspendActionType ImportAll = new SuspendActionType(0x400000000UL, 0x0UL);
            public static readonly SuspendActionType ImportExport = new SuspendActionType(0x800000000UL, 0x0UL);
            public static readonly SuspendActionType Initialization = new SuspendActionType(0x1000000000UL, 0x0UL);
            public static readonly SuspendActionType LAC = new SuspendActionType(0x2000000000UL, 0x0UL);
            public static readonly SuspendActionType LoadFilePath = new SuspendActionType(0x4000000000UL, 0x0UL);
            public static readonly SuspendActionType Loading = new SuspendActionType(0x8000000000UL, 0x0UL);
            public static readonly SuspendActionType MessageSenders = new SuspendActionType(0x10000000000UL, 0x0UL);
            public static readonly SuspendActionType ModelRefresh = new SuspendActionType(0x20000000000UL, 0x0UL);
            public static readonly SuspendActionType Mute = new SuspendActionType(0x40000000000UL, 0x0UL);
            public static readonly SuspendActionType MuteBatchUpdatesAndNotification = new SuspendActionType(0x80000000000UL, 0x0UL);
            public static readonly SuspendActionType MuteSelection = new SuspendActionType(0x100000000000UL, 0x0UL);
            public static readonly SuspendActionType Network = new SuspendActionType(0x200000000000UL, 0x0UL);
            public static readonly SuspendActionType NoOfflineAction = new SuspendActionType(0x400000000000UL, 0x0UL);
            public static readonly SuspendActionType NoPreActionOperations = new SuspendActionType(0x800000000000UL, 0x0UL);
            public static readonly SuspendActionType OptionSelection = new SuspendActionType(0x1000000000000UL, 0x0UL);
            public static readonly SuspendActionType PerformanceOptimize = new SuspendActionType(0x2000000000000UL, 0x0UL);
            public static readonly SuspendActionType Perpetual = new SuspendActionType(0x4000000000000UL, 0x0UL);
            public static readonly SuspendActionType Preset = new SuspendActionType(0x8000000000000UL, 0x0UL);
            public static readonly SuspendActionType Program = new SuspendActionType(0x10000000000000UL, 0x0UL);
            public static readonly SuspendActionType Project = new SuspendActionType(0x20000000000000UL, 0x0UL);
            public static readonly SuspendActionType PseudoDelete = new SuspendActionType(0x40000000000000UL, 0x0UL);
            public static readonly SuspendActionType Registry = new SuspendActionType(0x80000000000000UL, 0x0UL);
            public static readonly SuspendActionType ResetMainMenu = new SuspendActionType(0x100000000000000UL, 0x0UL);
            public static readonly SuspendActionType Routes = new SuspendActionType(0x200000000000000UL, 0x0UL);
            public static readonly SuspendActionType Selection = new SuspendActionType(0x400000000000000UL, 0x0UL);
            public static readonly SuspendActionType SelectionChange = new SuspendActionType(0x800000000000000UL, 0x0UL);
            public static readonly SuspendActionType SelectionChanged = new SuspendActionType(0x1000000000000000UL, 0x0UL);
            public static readonly SuspendActionType SendTemplateChangedEvents = new SuspendActionType(0x2000000000000000UL, 0x0UL);
            public static readonly SuspendActionType Shutdown = new SuspendActionType(0x4000000000000000UL, 0x0UL);
            public static readonly SuspendActionType SigGenBatchUpdatesAndNotification = new SuspendActionType(0x8000000000000000UL, 0x0UL);
            /// <summary>
            /// From here the kinds use High, restarting at its bit 0; Bits() numbers them from 64
            /// up, so SignalChanged is counter 64 and VenueReload counter 76.
            /// </summary>
            public static readonly SuspendActionType SignalChanged = new SuspendActionType(0x0UL, 0x1UL);
            public static readonly SuspendActionType SignalGeneratorMute = new SuspendActionType(0x0UL, 0x2UL);
            public static readonly SuspendActionType SpeakerControlsCreationInProgress = new SuspendActionType(0x0UL, 0x4UL);
            public static readonly SuspendActionType SpeakerTuningActions = new SuspendActionType(0x0UL, 0x8UL);
            public static readonly SuspendActionType Speakers = new SuspendActionType(0x0UL, 0x10UL);
            public static readonly SuspendActionType StateVariableNotification = new SuspendActionType(0x0UL, 0x20UL);
            public static readonly SuspendActionType SuppressBandpassSelectionChange = new SuspendActionType(0x0UL, 0x40UL);
            public static readonly SuspendActionType UIActivity = new SuspendActionType(0x0UL, 0x80UL);
            public static readonly SuspendActionType Undo = new SuspendActionType(0x0UL, 0x100UL);
            public static readonly SuspendActionType Unsaved = new SuspendActionType(0x0UL, 0x200UL);
            public static readonly SuspendActionType VenueElement = new SuspendActionType(0x0UL, 0x400UL);
            public static readonly SuspendActionType VenueNotify = new SuspendActionType(0x0UL, 0x800UL);
            public static readonly SuspendActionType VenueReload = new SuspendActionType(0x0UL, 0x1000UL);
            /// <summary>
            /// Sets all 128 bits, including 77 to 127, which no named kind uses; suspending All
            /// raises every counter, and ActionIsSuspended(All) is true while any kind is
            /// suspended.
            /// </summary>
            public static readonly SuspendActionType All = new SuspendActionType(ulong.MaxValue, ulong.MaxValue);

            /// <summary>
            /// Readonly, so a set never changes after it is made; combining with | builds a new
            /// instance.
            /// </summary>
            internal readonly ulong Low;
            internal readonly ulong High;

            /// <summary>
            /// Private, so the named fields and the | operator are the only ways to get a set.
            /// </summary>
            private SuspendActionType(ulong low, ulong high)
            {
                Low = low;
                High = high;
            }

            /// <summary>
            /// Union of both words; for example Mute | Speakers gives Low 0x40000000000 and High
            /// 0x10, which Bits() turns into counters 42 and 68.
            /// </summary>
            public static SuspendActionType operator |(SuspendActionType a, SuspendActionType b)
            {
                return new SuspendActionType(a.Low | b.Low, a.High | b.High);
            }

            /// <summary>
            /// Yields the index of each set bit in ascending order, 0 to 63 from Low and 64 to 127
            /// from High; an empty set yields nothing.
            /// </summary>
            internal IEnumerable<int> Bits()
            {
                for (int i = 0; i < 128; i++)
                {
                    // The % 64 is needed because C# uses only the low six bits of a shift count on
                    // ulong, so 1UL << 64 would act as 1UL << 0. For i = 70 this tests High
                    // against 0x40, SuppressBandpassSelectionChange.
                    if (((i < 64 ? Low : High) & (1UL << (i % 64))) != 0)
                    {
                        yield return i;
                    }
                }
            }
        }

        /// <summary>
        /// Guards the shared counters and each instance's disposed flag.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// One counter per bit index, shared by every instance: its value is the number of
        /// undisposed instances whose set includes that kind, which is what lets suspensions nest.
        /// </summary>
        private static readonly int[] _counts = new int[128];

        /// <summary>
        /// The set this instance raised; Dispose lowers exactly these counters.
        /// </summary>
        private readonly SuspendActionType _types;
        /// <summary>
        /// Set on the first Dispose so later calls change nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The suspension starts here, not at a later call; with the using form it ends when the
        /// block is left, even by an exception.
        /// </summary>
        public SuspendAction(SuspendActionType types)
        {
            _types = types;
            // Without the lock, concurrent ++ on the same counter could lose an increment and end
            // a suspension early.
            lock (_lock)
            {
                foreach (int bit in _types.Bits())
                {
                    // Each bit is raised once per instance; for example two nested instances
                    // naming Undo leave counter 72 at 2, and Undo stays suspended until both are
                    // disposed.
                    _counts[bit]++;
                }
            }
        }

        /// <summary>
        /// True while any of the given kinds is suspended.
        /// </summary>
        public static bool ActionIsSuspended(SuspendActionType types)
        {
            // Taken so the counts read together belong to one moment; another thread may change
            // them as soon as the lock is released.
            lock (_lock)
            {
                // One suspended kind is enough: asking for Mute | Speakers is true when either
                // counter is positive.
                foreach (int bit in types.Bits())
                {
                    if (_counts[bit] > 0)
                    {
                        return true;
                    }
                }
            }
            // Reached when no asked counter is positive, and always for a set with no bits.
            return false;
        }

        /// <summary>
        /// Virtual, so a derived class can extend it; an override that skips this base call leaves
        /// the counters raised.
        /// </summary>
        public virtual void Dispose()
        {
            lock (_lock)
            {
                // A second Dispose must not lower the counts again, or it would end another
                // instance's suspension of the same kind or push a counter below zero.
                if (_disposed)
                {
                    return;
                }
                // The flag is set inside the lock before lowering, so two threads disposing the
                // same instance at once cannot both decrement.
                _disposed = true;
                foreach (int bit in _types.Bits())
                {
                    // Brings each counter back to what it was before this instance; a kind is free
                    // again once its counter reaches zero.
                    _counts[bit]--;
                }
            }
        }
    }
}
