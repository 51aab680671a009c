/*
 * Contract for one band of a generic speaker, typed by BandpassChannelTypes, holding string-keyed
 * preset data dictionaries, a per-amp-model lookup and XML support through ILinqXml.
 */
using System.Collections.Generic;


namespace Foundation.Interfaces
{
    public interface IGenericSpeakerBand : ILinqXml
    {
        Dictionary<string, ISpeakerPresetData> PresetFiles { get; }
        string Name { get; }
        BandpassChannelTypes Type { get; }

        /// <summary>
        ///     Key == AmpModelName
        /// </summary>
        Dictionary<string, ISpeakerPresetData> PresetDataDictionary { get; }

        ISpeakerPresetData SpeakerPresetData(string ampModel);

        bool HasValidPresetData { get; }
    }
}
