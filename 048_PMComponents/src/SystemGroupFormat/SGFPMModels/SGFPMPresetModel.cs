/*
 * Converts a speaker's preset into crossover, throw and dependent speaker model values through
 * SGFAdapter, and yields them for hashing.
 */
using TELTANEX.VALRIBEX.Storage;
using PMComponents.SystemGroupFormat.SGFModels;
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMPresetModel : SGFPMBaseModel
    {
        #region Properties

        public Crossover CrossOver { get; private set; }

        public Throw Throw { get; private set; }

        public SpeakerModel Dependency { get; private set; }

        #endregion

        /// <summary>
        /// The preset's properties are read directly, so a speaker whose preset is null throws
        /// here.
        /// </summary>
        public SGFPMPresetModel(SGFPreset preset)
        {
            CrossOver = SGFAdapter.ToPMType(preset.CrossOver);
            Throw = SGFAdapter.ToPMType(preset.Type);
            Dependency = SGFAdapter.ToPMType(preset.Dependency);
        }

        public override IEnumerable<object> GetValuesToHash()
        {
            yield return CrossOver;
            yield return Throw;
            // Dependency is yielded as its ToString text rather than as the object, so the hash
            // depends on that text.
            yield return Dependency.ToString();
        }
    }
}
