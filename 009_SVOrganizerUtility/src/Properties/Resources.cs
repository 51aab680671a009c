using System.IO;

namespace SVOrganizerUtility.Properties
{
	/// <summary>
	/// The part's embedded resources.
	/// </summary>
	internal static class Resources
	{
		/// <summary>The mock organized structure (XML) the organizer shows without a venue.</summary>
		internal static string MockOrganizedStructure
		{
			get
			{
				using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("SVOrganizerUtility.Properties.MockOrganizedStructure.xml"))
				using (var reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}
	}
}
