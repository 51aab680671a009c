/*
 * Works on presets by ushort number: loading one from a file, recalling or storing one, naming and
 * colouring them, and checking locks and speaker tuning protection.
 */
using System;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Handles reading, storing and recalling presets of a processing module.
	/// </summary>
	public interface IPresetParser
	{
		void PMPresets_Traverse(PMPresets_Callback cb);
		ProcessingType PMPresets_ProcessingType(Object obj, StateVariable sv);
		void PMPresets_PreSendPreset();
		void PMPresets_PostSendPreset();
		void PresetFromFile(string fileName, ushort presetNr);
		string[] GetPresetNames();
		void RecallPresetFromPM(ushort presetNr);
		void StorePreset(ushort presetNr, string newName);
		void UpdateColorFromPM(ushort presetNumber, byte presetColor);
		/// <summary>
		/// Number of the active preset, in the same ushort range as the other preset numbers.
		/// </summary>
		ushort CurrentPresetNumber { get; set; }
		bool PresetIsLocked(ushort presetNumber);
		bool SpeakerTuningProtectionEnabled { get; set; }
	}
}
