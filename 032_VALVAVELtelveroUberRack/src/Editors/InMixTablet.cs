namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the input mixer.</summary>
	public class InMixTablet : DefaultObjectEditor
	{
		public InMixTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
