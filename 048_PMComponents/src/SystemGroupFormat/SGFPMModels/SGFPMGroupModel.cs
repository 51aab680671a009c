/*
 * Converts one SGFGroup into the application's group model. Ids and names are copied, symmetry and
 * array type go through SGFAdapter, and each array is wrapped in SGFPMArrayModel with the group's
 * array type. It also records whether the arrays' subwoofer orientations differ. GetValuesToHash
 * yields the group fields, followed by every array's values in list order.
 */
using PMComponents.SystemGroupFormat.SGFModels;
using Foundation;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMGroupModel : SGFPMBaseModel
    {
        private readonly SGFGroup _model;

        #region Properties

        public System.Guid Id { get; private set; }

        /// <summary>
        /// The only property with a public setter; SGFVenueTreeviewItem overwrites it from a saved
        /// template or from the color helper. It is left out of the hash.
        /// </summary>
        public string Color { get; set; }

        public string Name { get; private set; }

        public RATSymmetry Symmetry { get; private set; }

        public bool LinkHardwareConfiguration { get; private set; }

        public int ArrayCount { get; private set; }

        public SpeakerContainers ArrayType { get; private set; }

        public IReadOnlyList<SGFPMArrayModel> Arrays { get; private set; }

        public bool HasMixedOrientation { get; private set; }

        #endregion

        public SGFPMGroupModel(SGFGroup model)
        {
            _model = model;

            Id = _model.Id;
            Color = _model.Color;
            Name = _model.Name;
            Symmetry = SGFAdapter.ToPMType(_model.Symmetry);
            LinkHardwareConfiguration = _model.LinkHardwareConfiguration;
            ArrayCount = _model.NoOfArrays;
            ArrayType = SGFAdapter.ToPMType(_model.Type);
            Arrays = model.Arrays.Select(a => new SGFPMArrayModel(a, ArrayType)).ToList();

            // True only when at least two different non-null orientations occur, and arrays with
            // no orientation are ignored. For example, A, A and none give false, while A and B
            // give true.
            HasMixedOrientation = Arrays.Where(a => a.DSWOrientation.HasValue).Select(a => a.DSWOrientation.Value).Distinct().Count() > 1;
        }

        public override IEnumerable<object> GetValuesToHash()
        {
            yield return Id;
            yield return Name;
            yield return Symmetry;
            yield return LinkHardwareConfiguration;
            yield return ArrayCount;
            yield return ArrayType;
            yield return HasMixedOrientation;

            foreach (SGFPMArrayModel array in Arrays)
            {
                foreach (object value in array.GetValuesToHash())
                {
                    yield return value;
                }
            }
        }
    }
}
