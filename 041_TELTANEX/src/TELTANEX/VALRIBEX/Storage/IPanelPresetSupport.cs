using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Lets a panel store, apply, remove and list its presets.
    /// </summary>
    public interface IPanelPresetSupport
    {
		/// <summary>
		/// Stores the current state of all controls
		/// </summary>
		/// <param name="presets">Label for this preset controls</param>
		/// <returns>true if operation was successful, false if not</returns>
		bool AddPanelPreset(List<PanelPreset> presets);

		/// <summary>
		/// Updates the state of all controls in this panel
		/// </summary>
		/// <param name="presets">the preset to apply</param>
		void UpdatePanelPreset(List<PanelPreset> presets);

        /// <summary>
        /// Removes the presets named by the descriptors.
        /// </summary>
        void RemovePanelPreset(List<PresetDescriptor> presetDescriptors);

        PanelPreset GetPanelPreset(PresetDescriptor presetDescriptor);
	
		/// <summary>
		/// Returns all presets of the panel.
		/// </summary>
		PresetCollection GetPanelPresets();
    }
}
