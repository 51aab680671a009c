/*
 * Keeps Windows from sleeping and from turning off the display while enabled. A single lazily
 * created instance does this, and its Set method calls Start or Stop only when the requested value
 * differs from the one it last applied. Repeated calls with the same value do nothing, and any
 * exception is swallowed.
 */
using System;
using System.Runtime.InteropServices;

namespace Utilities {
    public sealed class SystemSleepHelper {

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint SetThreadExecutionState(uint esFlags);
        private bool _state = false;

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        public static SystemSleepHelper Instance {
            get {
                return _instance.Value;
            }           
        }
        private static readonly Lazy<SystemSleepHelper> _instance = new Lazy<SystemSleepHelper>(() => { return new SystemSleepHelper(); });
        private SystemSleepHelper() { }

        public void Set(bool value) {
            try {
                if (_state != value) {
                    if (value) {
                        Start();
                    } else {
                        Stop();
                    }
                    // _state is updated only after Start or Stop returns without throwing, so a
                    // failed call keeps the old value and the next Set with the same argument
                    // tries again.
                    _state = value;
                }
            } catch { }
        }
        private void Start() {
            SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
        }
        private void Stop() {
            // Passing ES_CONTINUOUS alone clears the earlier system and display requirements.
            SetThreadExecutionState(ES_CONTINUOUS);
        }
    }
}
