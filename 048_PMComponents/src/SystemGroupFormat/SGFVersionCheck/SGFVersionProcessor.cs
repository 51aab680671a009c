using System;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFVersionCheck
{
	internal class SGFVersionProcessor
	{
		private readonly List<ISGFTransformation> _transformations;

		public SGFVersionProcessor()
		{
			// Sorted ascending by version so older transformations are applied before newer ones
			// when several match.
			_transformations = Versions().OrderBy(t => t.Version).ToList();
		}

		private IEnumerable<ISGFTransformation> Versions()
		{
			return new ISGFTransformation[] { new Versions.SGFVersion_2_1() };
		}

		public void Process(PMComponents.SystemGroupFormat.SGFModels.SGFModel model)
		{
			// A version string that Version.TryParse rejects (for example "2" with no minor part)
			// stops processing instead of guessing.
			if (!Version.TryParse(model.FileInfo.Version, out var modelVersion))
			{
				throw new ArgumentException($"Invalid version '{model.FileInfo.Version}'", nameof(model));
			}
			foreach (var t in _transformations)
			{
				// Applies every transformation whose version is above the file's, so a 2.0 file
				// gets the 2.1 step and a 2.1 or 3.0 file does not.
				if (modelVersion < t.Version)
				{
					t.Apply(model);
				}
			}
		}
	}
}
