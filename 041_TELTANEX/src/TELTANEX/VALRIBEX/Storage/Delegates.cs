/*
 * Declares delegate signatures for showing panels, looking up panel presets, panel names and form
 * ids, and choosing a sync type for a node.
 */
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
	public delegate void DisplayPanel(FormProxy formProxy);

	public delegate PresetCollection GetAllPanelPresets();

	public delegate string GetCustomPanelName(FormId formId);

	public delegate FormId GetPanelFormId(string formName);

	public delegate PanelPreset GetPanelPreset(FormId panelId, int presetNumber);

	public delegate PresetCollection GetPanelPresetCollection(FormId panelId);

	/// <summary>
	/// Picks a SyncType from the sending node, the sync reason and a file-load subtype.
	/// </summary>
	public delegate SyncType GetSyncTypeFunc(Node Sender, SyncReasonType syncReason, FileLoadReasonSubtype fileLoadReason);
}
