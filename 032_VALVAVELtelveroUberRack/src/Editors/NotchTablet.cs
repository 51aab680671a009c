namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the notch filters.</summary>
	public class NotchTablet : DefaultObjectEditor
	{
		public NotchTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
