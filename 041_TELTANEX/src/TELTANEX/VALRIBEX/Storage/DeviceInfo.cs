using System;
using System.Xml;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The contents of a .deviceinfo file: a device's brand, model and rack height, and for a
    /// user-built speaker its generic speaker definition.
    /// </summary>
    public class DeviceInfo : IDeviceInfo, ILinqXml
    {
        public string Brand { get; set; }

        public string Model { get; set; }

        public int RackHeightUnits { get; set; }

        public DeviceContainerType ContainerType { get; set; }

        public IGenericSpeaker GenericSpeaker { get; set; }

        /// <summary>The speaker is a CS (cardioid sub) variant of its model: its model name ends in "_CS".</summary>
        public bool IsSpeakerCS
        {
            // The comparison is ordinal and case-sensitive: a model ending in "_cs" is not a CS
            // variant.
            get { return Model != null && Model.EndsWith("_CS", StringComparison.Ordinal); }
        }

        /// <summary>The one speaker container the product may be placed in (None: any).</summary>
        public SpeakerContainers PMSpeakerContainerConstraint { get; set; }

        public static DeviceInfo CreateGenericDeviceInfo(GenericSpeaker speaker)
        {
            DeviceInfo info = new DeviceInfo();
            info.Brand = GenericSpeakerStrings.GenericBrandName;
            info.Model = speaker.Name;
            info.GenericSpeaker = speaker;
            return info;
        }

        /// <summary>Same model, different speaker definition.</summary>
        public bool IsGenericSpeakerConflict(IDeviceInfo info)
        {
            // Different models, or no info at all, never conflict.
            if (info == null || Model != info.Model) return false;
            ILinqXml mine = GenericSpeaker, theirs = info.GenericSpeaker;
            // If only one side has a speaker definition, that is a conflict; if neither has one,
            // it is not.
            if (mine == null || theirs == null) return mine != theirs;
            // Definitions are compared through their XML, so two speakers with equal XML count as
            // the same.
            return !XNode.DeepEquals(mine.ToXml(), theirs.ToXml());
        }

        public void ToXml(XmlTextWriter w)
        {
            ToXml().WriteTo(w);
        }

        public XElement ToXml()
        {
            XElement xel = new XElement("deviceInfo");
            xel.Add(new XAttribute("brand", Brand ?? string.Empty));
            xel.Add(new XAttribute("model", Model ?? string.Empty));
            xel.Add(new XAttribute("rackHeightUnits", RackHeightUnits));
            xel.Add(new XAttribute("containerType", ContainerType));
            // None is left out, and FromXml reads a missing attribute back as None.
            if (PMSpeakerContainerConstraint != SpeakerContainers.None)
                xel.Add(new XAttribute("speakerContainerConstraint", PMSpeakerContainerConstraint));
            ILinqXml speaker = GenericSpeaker;
            if (speaker != null) xel.Add(speaker.ToXml());
            return xel;
        }

        public void FromXml(XElement r)
        {
            Brand = (string)r.Attribute("brand");
            Model = (string)r.Attribute("model");
            // A missing rack height gives 0; a value that is not an integer throws
            // FormatException.
            RackHeightUnits = (int?)r.Attribute("rackHeightUnits") ?? 0;
            DeviceContainerType containerType;
            // A missing or unknown container type becomes the enum's default.
            ContainerType = Enum.TryParse((string)r.Attribute("containerType"), out containerType) ? containerType : default(DeviceContainerType);
            SpeakerContainers constraint;
            PMSpeakerContainerConstraint = Enum.TryParse((string)r.Attribute("speakerContainerConstraint"), out constraint) ? constraint : SpeakerContainers.None;
            XElement speaker = r.Element("genericSpeaker");
            // Without a genericSpeaker element, any GenericSpeaker already set is kept. Brand and
            // Model, by contrast, become null when their attributes are missing.
            if (speaker != null)
            {
                GenericSpeaker gs = new GenericSpeaker();
                gs.FromXml(speaker);
                GenericSpeaker = gs;
            }
        }
    }
}
