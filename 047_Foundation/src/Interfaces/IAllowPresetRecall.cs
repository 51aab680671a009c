/*
 * Exposes a preset-recall permission flag alongside an event that signals changes to it.
 */
using System;

namespace Foundation.Interfaces
{
	public interface IAllowPresetRecall
	{
		event EventHandler AllowPresetRecallChanged;
		bool AllowPresetRecall { get; set; }
	}
}
