/*
 * Builds explorer items for parameter presets: a group item per preset group and a column item
 * under a parent, all beneath a root key made once at construction.
 */
using Explorer.ViewModels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls.Models;
using System;
using System.ComponentModel;

namespace PMShell
{
    public class PresetExplorerItemFactory : IPresetExplorerItemFactory
    {
        private IVenueElementKey _rootKey;
        private readonly IStateMachine _stateMachine;

        public PresetExplorerItemFactory(IVenueElementKeyFactory keyFactory, IStateMachine stateMachine)
        {
            // Both dependencies are checked before use; the key factory is only needed here to
            // create the root key.
            if (keyFactory == null || stateMachine == null) throw new ArgumentNullException("PresetExplorerItemFactory constructor");
            _rootKey = keyFactory.MakeNewKey(VenueElementKeyType.Presets);
            _stateMachine = stateMachine;
        }
        public IVenueElementKey RootKey
        {
            get
            {
                return _rootKey;
            }
        }

        public IVenueExplorerItem CreateNewPresetGroupItem(string presetName, IRalrarexPresetKey groupKey, IVenueExplorerItem parent, IExplorer explorer)
        {
            // Every group model gets the fixed label "Parameter Presets" alongside the preset name
            // and group key.
            ExplorerPresetGroupModel model = new ExplorerPresetGroupModel(presetName, groupKey, "Parameter Presets");
            return new PresetGroupExplorerItem(model, parent, explorer);
        }

        /// <summary>
        /// The parent's display name is copied into the column model.
        /// </summary>
        public IVenueExplorerItem CreateNewPresetColumnItem(string presetName, IRalrarexPresetKey groupKey, IVenueExplorerItem parent, IRalrarexPresetKey ralraRexKey, IExplorer explorer)
        {
            // A null parent throws NullReferenceException on the DisplayName read.
            ExplorerPresetColumnModel model = new ExplorerPresetColumnModel(presetName, ralraRexKey, groupKey, parent.DisplayName);
            // The column key goes to both the model and the item itself.
            return new PresetColumnExplorerItem(model, parent, explorer, ralraRexKey);
        }
    }
}
