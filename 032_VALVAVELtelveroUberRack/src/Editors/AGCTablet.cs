namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the automatic gain control.</summary>
	public class AGCTablet : DefaultObjectEditor
	{
		public AGCTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
