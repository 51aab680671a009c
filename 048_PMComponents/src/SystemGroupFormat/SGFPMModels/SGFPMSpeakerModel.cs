/*
 * Converts one SGFSpeaker: its type and circuit mode go through SGFAdapter, its preset is wrapped
 * in SGFPMPresetModel, and a missing delay or gain becomes 0. GetValuesToHash yields the speaker
 * id and fields, then the preset values, and SGFPMArrayModel includes them in the array's
 * sequence.
 */
using TELTANEX.VALRIBEX.Storage;
using PMComponents.SystemGroupFormat.CommonEnums;
using PMComponents.SystemGroupFormat.SGFModels;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMSpeakerModel : SGFPMBaseModel
    {
        private readonly SGFSpeaker _model;

        #region Properties

        public SpeakerModel Type { get; private set; }

        public int CircuitId { get; private set; }

        public double Delay { get; private set; }

        public double Gain { get; private set; }

        public SGFPMPresetModel Preset { get; private set; }

        public AmplificationMode AmplificationMode { get; private set; }

        public BasicCircuitModes CircuitMode { get; private set; }

        public bool IsRear { get; private set; }

        /// <summary>
        /// The file's speaker id is kept private and is used only as the first hash value.
        /// </summary>
        private string _id;

        #endregion

        public SGFPMSpeakerModel(SGFSpeaker model)
        {
            _model = model;

            _id = model.Id;
            Type = SGFAdapter.ToPMType(_model.Type);
            CircuitId = _model.Cgroup;
            // GetValueOrDefault turns a null delay into 0.0, so an absent value and an explicit 0
            // hash the same.
            Delay = _model.Delay.GetValueOrDefault();
            Gain = _model.Gain.GetValueOrDefault();
            Preset = new SGFPMPresetModel(_model.Preset);
            // Copied unchanged, with no SGFAdapter conversion for this enum.
            AmplificationMode = _model.AmplificationMode;
            CircuitMode = SGFAdapter.ToPMType(_model.CGMode);
            IsRear = _model.IsRear;
        }

        public override IEnumerable<object> GetValuesToHash()
        {
            yield return _id;
            yield return Type;
            yield return CircuitId;
            yield return Delay;
            yield return Gain;
            yield return AmplificationMode;
            yield return CircuitMode;
            yield return IsRear;

            foreach (object value in Preset.GetValuesToHash())
            {
                yield return value;
            }
        }
    }
}
