using System.Collections.Generic;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Construct a new speaker, from scratch.
	/// </summary>
	public interface ISpeakerBuilder
	{
		/// <summary>
		/// Display name of the speaker being built.
		/// </summary>
		string SpeakerName { get; }

		/// <summary>
		/// Bands that make up the new speaker.
		/// </summary>
		IList<IGenericSpeakerBand> SpeakerBands { get; }

        /// <summary>
        /// A path to an image in the main designer resources.
        /// </summary>
		string ImagePath { get; }
	}
}
