namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the 31-band graphic EQ.</summary>
	public class GEQNormal : DefaultObjectEditor
	{
		public GEQNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
