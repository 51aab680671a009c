namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the feedback suppressor.</summary>
	public class AFSTablet : DefaultObjectEditor
	{
		public AFSTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
