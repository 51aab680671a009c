/*
 * Collects ChangedSetting entries in insertion order; AddMessage builds each entry from a message
 * and optional detail lines.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public class ChangedSettingsMessage : Collection<ChangedSetting>
    {
        public void AddMessage(string message, IEnumerable<string> subMessages = null)
        {
            Add(new ChangedSetting(message, subMessages));
        }
    }
}
