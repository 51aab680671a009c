namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the notch filters.</summary>
	public class NotchNormal : DefaultObjectEditor
	{
		public NotchNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
