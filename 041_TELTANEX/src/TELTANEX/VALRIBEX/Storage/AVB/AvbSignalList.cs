/*
 * A list of a device's AVB signals whose Dispose disposes each signal that is disposable and then
 * empties the list.
 */
using System;
using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>
    /// The AVB signals a device can produce into talker streams.
    /// </summary>
    public class AvbSignalList : List<Foundation.IEthernetAVBSignal>, IDisposable
    {
        public AvbSignalList(IEnumerable<Foundation.IEthernetAVBSignal> signals)
            : base(signals)
        {
        }

        public void Dispose()
        {
            foreach (Foundation.IEthernetAVBSignal s in this)
            {
                // Signals that are not IDisposable give null here and are skipped.
                IDisposable d = s as IDisposable;
                if (d != null) d.Dispose();
            }
            // Emptying the list means a second Dispose finds nothing and does nothing.
            Clear();
        }
    }
}
