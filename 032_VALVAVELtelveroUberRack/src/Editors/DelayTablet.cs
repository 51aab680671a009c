namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the input delay.</summary>
	public class DelayTablet : DefaultObjectEditor
	{
		public DelayTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
