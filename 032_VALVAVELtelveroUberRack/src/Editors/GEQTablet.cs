namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the 31-band graphic EQ.</summary>
	public class GEQTablet : DefaultObjectEditor
	{
		public GEQTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
