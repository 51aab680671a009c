/*
 * Looks up named millisecond timeouts in a static list, returning the caller's default when no
 * name matches.
 */
using System;
using System.Collections.Generic;

namespace NetworkSynchronization.LanraVelServerMonitor
{
    public class Preferences
    {
        private static List<Tuple<string, int>> _timeElements = new List<Tuple<string, int>>();

        public static TimeSpan TimeSpanElement(string name, int defaultTimeout) { return TimeSpan.FromMilliseconds(TimeElement(name, defaultTimeout)); }

        public static int TimeElement(string name, int defaultTimeout)
        {
            // Linear scan with case-sensitive string equality; the first matching entry wins, so
            // later duplicates are ignored.
            foreach (Tuple<string, int> s in _timeElements)
            {
                if (s.Item1 == name)
                {
                    return s.Item2;
                }
            }
            return defaultTimeout;
        }
    }
}
