using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The AVB talker streams of devices that are not HiQnet devices, one list per venue, each
    /// stream ID once. Instance is the one the container made (the venue file IO resets it when a
    /// venue is cleared).
    /// </summary>
    public class NonHiQNetAVBTalkerStreamManager : INonHiQNetAVBTalkerStreamManager
    {
        private readonly List<INonHiQNetAVBTalkerStream> _streams = new List<INonHiQNetAVBTalkerStream>();

        public NonHiQNetAVBTalkerStreamManager()
        {
            Instance = this;
        }

        public static NonHiQNetAVBTalkerStreamManager Instance { get; private set; }

        public List<INonHiQNetAVBTalkerStream> NonHiQNetTalkerStreams
        {
            get { return _streams; }
        }

        public bool TryAddToTPSManager(INonHiQNetAVBTalkerStream talkerStream)
        {
            if (_streams.Any(s => s.StreamIDWithType == talkerStream.StreamIDWithType))
                return false;
            _streams.Add(talkerStream);
            return true;
        }

        public void ToXml(XmlTextWriter w)
        {
            foreach (INonHiQNetAVBTalkerStream stream in _streams)
                stream.ToXml().WriteTo(w);
        }

        // The tree has no non-HiQnet stream class to make streams from, so none can have been
        // added or saved; the saved element is read past and the list starts empty.
        public void FromXml(XmlTextReader r)
        {
            RevertToDefault();
            r.Skip();
        }

        public void RevertToDefault()
        {
            foreach (INonHiQNetAVBTalkerStream stream in _streams)
                stream.Dispose();
            _streams.Clear();
        }
    }
}
