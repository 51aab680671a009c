/*
 * Speaker preset record holding a file, a model, a channel and a getter-only SV data list.
 */
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public interface ISpeakerPresetData
    {
        string File { get; set; }
        string PresetModel { get; set; }
        int Channel { get; set; }
        List<IPresetSVData> SVData { get; }
    }
}
