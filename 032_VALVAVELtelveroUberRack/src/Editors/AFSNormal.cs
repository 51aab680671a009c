namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the feedback suppressor.</summary>
	public class AFSNormal : DefaultObjectEditor
	{
		public AFSNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
