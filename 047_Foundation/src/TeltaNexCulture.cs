using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Foundation
{
    /// <summary>
    /// The cultures numbers and text are read and written in: the user's own, and the one venue
    /// files are serialized in. Reading or writing a venue pushes the venue's culture onto the
    /// current thread and pops it after, so nested pushes restore in turn.
    /// </summary>
    public static class TeltaNexCulture
    {
        [ThreadStatic]
        private static Stack<CultureInfo> _pushed;

        public static CultureInfo UserCulture { get; } = CultureInfo.CurrentCulture;

        public static CultureInfo SerializationCulture
        {
            get { return CultureInfo.InvariantCulture; }
        }

        /// <summary>
        /// The culture the current thread reads and writes venue data in.
        /// </summary>
        public static CultureInfo VenueCulture
        {
            get { return Thread.CurrentThread.CurrentCulture; }
        }

        public static void PushVenueCulture(CultureInfo culture)
        {
            if (_pushed == null)
            {
                _pushed = new Stack<CultureInfo>();
            }
            _pushed.Push(Thread.CurrentThread.CurrentCulture);
            Thread.CurrentThread.CurrentCulture = culture;
        }

        public static void PushSerializationVenueCulture()
        {
            PushVenueCulture(SerializationCulture);
        }

        /// <summary>
        /// Restores the culture in use before the last push; does nothing when nothing was pushed.
        /// </summary>
        public static void PopVenueCulture()
        {
            if (_pushed != null && _pushed.Count > 0)
            {
                Thread.CurrentThread.CurrentCulture = _pushed.Pop();
            }
        }
    }
}
