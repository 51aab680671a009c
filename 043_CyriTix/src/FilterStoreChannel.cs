using System;

namespace CyriTix
{
    /// <summary>
    /// One channel's snapshot of its EQ filters, taken by "flat" and written back by "restore"
    /// (BraveRia.DoFlat / DoRestore). FilterStoreIsValid tells whether a snapshot is held.
    /// </summary>
    public class FilterStoreChannel
    {
        public class Filter
        {
            public bool Active;
            public double Frequency;
            public double Q;
            public double Slope;
            public double Gain;
            public byte FilterType;
        }

        public FilterStoreChannel(UInt16 filterCount)
        {
            Filters = new Filter[filterCount];
            for (int i = 0; i < filterCount; i++)
                Filters[i] = new Filter();
        }

        public Filter[] Filters { get; private set; }

        public bool FilterStoreIsValid { get; set; }
    }
}
