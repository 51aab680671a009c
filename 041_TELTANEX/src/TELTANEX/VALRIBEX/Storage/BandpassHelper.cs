using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Links between speaker bandpasses and amplifier channel bandpasses, kept in the venue file
    /// by the bandpasses' GuidIds.
    /// </summary>
    public static class BandpassHelper
    {
        /// <summary>Unlinks the bandpass and, if it links back, its partner.</summary>
        public static void ClearBandpassAssociation(IBandpass bandpass)
        {
            IBandpass other = bandpass.AssociatedBandpass;
            bandpass.AssociatedBandpass = null;
            if (other != null && other.AssociatedBandpass == bandpass)
                other.AssociatedBandpass = null;
        }

        public static XElement SerializeAssociations(List<IHaveICircuits> circuits)
        {
            return new XElement("BandpassAssociations",
                from bandpass in Bandpasses(circuits)
                where bandpass.AssociatedBandpass != null
                select new XElement("Association",
                    new XAttribute("Bandpass", bandpass.GuidId),
                    new XAttribute("AssociatedBandpass", bandpass.AssociatedBandpass.GuidId)));
        }

        /// <summary>
        /// Links again the bandpasses of the venue's node collections that SerializeAssociations wrote;
        /// entries naming a bandpass the venue no longer has are skipped.
        /// </summary>
        public static void DeSerializeAndMakeAssociations(XElement element)
        {
            Dictionary<Guid, IBandpass> byId = new Dictionary<Guid, IBandpass>();
            foreach (IBandpass bandpass in Bandpasses(NodeCollectionManager.Instance.GetNodeCollectionList().OfType<IHaveICircuits>()))
                byId[bandpass.GuidId] = bandpass;
            foreach (XElement association in element.Elements("Association"))
            {
                IBandpass bandpass, other;
                if (byId.TryGetValue((Guid)association.Attribute("Bandpass"), out bandpass)
                    && byId.TryGetValue((Guid)association.Attribute("AssociatedBandpass"), out other))
                    bandpass.AssociatedBandpass = other;
            }
        }

        private static IEnumerable<IBandpass> Bandpasses(IEnumerable<IHaveICircuits> circuits)
        {
            return circuits.SelectMany(c => c.GetCircuits() ?? new List<ICircuit>()).SelectMany(c => c.Bandpasses ?? new List<IBandpass>());
        }
    }
}
