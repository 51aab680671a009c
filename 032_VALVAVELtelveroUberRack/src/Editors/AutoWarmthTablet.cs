namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of auto-warmth.</summary>
	public class AutoWarmthTablet : DefaultObjectEditor
	{
		public AutoWarmthTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
