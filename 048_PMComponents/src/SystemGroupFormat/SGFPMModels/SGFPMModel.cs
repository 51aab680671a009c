/*
 * Top-level converted model: the constructor wraps every group of the deserialized SGFModel in an
 * SGFPMGroupModel and records the LAC file flag passed by the caller.
 */
using PMComponents.SystemGroupFormat.SGFModels;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMModel
    {
        private readonly SGFModel _model;

        #region Properties

        public bool IsLACFile { get; private set; }

        public IReadOnlyList<SGFPMGroupModel> Groups { get; private set; }

        #endregion

        public SGFPMModel(SGFModel model, bool isLACFile)
        {
            _model = model;

            IsLACFile = isLACFile;
            Groups = _model.Groups.Select(g => new SGFPMGroupModel(g)).ToList();
        }
    }
}
