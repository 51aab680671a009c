/*
 * Exposes one talker object's channel-name state variable as an AVB signal, falling back to
 * defaults for empty names and deriving a number from the name's digits.
 */
using System;
using System.Text.RegularExpressions;

namespace WelneTix
{
    internal class AvbSignal : Foundation.IEthernetAVBSignal
    {
        TELTANEX.VALRIBEX.Storage.StateVariable _nameSv;
        CyriTix.CrownBaseObj _talkerObject;
        public AvbSignal(CyriTix.CrownBaseObj talkerObject, TELTANEX.VALRIBEX.Storage.StateVariable nameSv)
        {
            this._talkerObject = talkerObject;
            _nameSv = nameSv;
        }

        public Foundation.Interfaces.IVenueElementKey NodeKey
        {
            get { return _talkerObject.INode.Key; }
        }

        public string Name
        {
            get
            {
                // An empty or non-string value falls back to the default, and an empty default
                // falls back to "<Unknown Stream Name>".
                if (String.IsNullOrEmpty(_nameSv.Value as string))
                    return String.IsNullOrEmpty(_nameSv.DefaultValue as string) ? "<Unknown Stream Name>" : _nameSv.DefaultValue as string;
                return _nameSv.Value as string;
            }
            set
            {
                // Empty input stores the default name instead.
                if (String.IsNullOrEmpty(value))
                    value = _nameSv.DefaultValue as string;
                _nameSv.SetValue(this, value);
            }
        }

        public string FullName
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        public string NamePrefix
        {
            get { return String.Empty; }
        }

        public ushort Slot
        {
            // Zero-based: talker channel 1 gives slot 0.
            get { return (ushort)(_talkerObject.Channel - 1); }
        }

        public uint Number
        {
            get
            {
                uint number = 0;
                try
                {
                    // first find the number contained with the name of the signal
                    Regex rgx = new Regex(@"\d+", RegexOptions.RightToLeft);
                    Match match = rgx.Match(this.Name);

                    if (match.Success)
                        number = uint.Parse(match.Captures[0].Value);

                }
                catch { }
                return number;
            }
        }
    }
}
