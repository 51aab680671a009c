namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of auto-warmth.</summary>
	public class AutoWarmthNormal : DefaultObjectEditor
	{
		public AutoWarmthNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
