/*
 * Converts one deserialized SGFArray into the application's array model. Enums are translated
 * through SGFAdapter, and each speaker and the filter set are wrapped in their own models. All
 * values are set once in the constructor and exposed read-only. GetValuesToHash flattens the
 * array's own fields, then the values of every speaker, then the filter values into a single
 * ordered sequence.
 */
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.SystemGroupFormat.SGFModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMArrayModel : SGFPMBaseModel
    {
        #region Variables

        private readonly SGFArray _model;

        #endregion

        #region Properties

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public ParserAmpType AmplificationType { get; private set; }

        public DistributedSubwooferOrientation? DSWOrientation { get; private set; }

        public int SpeakerCount { get; private set; }

        public double Gain { get; private set; }

        public double Delay { get; private set; }

        public IReadOnlyList<SGFPMSpeakerModel> Speakers { get; private set; }

        public SpeakerContainers Type { get; private set; }

        public SGFPMFilters Filters { get; private set; }

        #endregion

        /// <summary>
        /// The type comes from the owning group, because SGFPMGroupModel passes its own converted
        /// array type to every array it builds.
        /// </summary>
        public SGFPMArrayModel(SGFArray model, SpeakerContainers type)
        {
            _model = model;

            Id = model.Id;
            Type = type;
            Name = _model.Name;
            AmplificationType = SGFAdapter.ToPMType(_model.AmplificationType).Value;
            // Stays nullable, because SGFPMGroupModel counts the distinct non-null orientations
            // across its arrays to set HasMixedOrientation.
            DSWOrientation = SGFAdapter.ToPMType(_model.SubwooferOrientation);
            SpeakerCount = _model.SpeakersInArray;
            Gain = _model.Gain;
            Delay = _model.Delay;
            Speakers = model.Speakers.Select(s => new SGFPMSpeakerModel(s)).ToList();
            Filters = new SGFPMFilters(model.Filters);
        }

        /// <summary>
        /// Order matters: the array fields come first, then each speaker in list order, then the
        /// filters. Swapping two speakers therefore changes the sequence even when their values are
        /// the same.
        /// </summary>
        public override IEnumerable<object> GetValuesToHash()
        {
            yield return Id;
            yield return Name;
            yield return AmplificationType;
            yield return DSWOrientation;
            yield return Gain;
            yield return Delay;
            yield return Type;

            foreach (SGFPMSpeakerModel speaker in Speakers)
            {
                foreach (object value in speaker.GetValuesToHash())
                {
                    yield return value;
                }
            }

            foreach (object value in Filters.GetValuesToHash())
            {
                yield return value;
            }
        }
    }
}
