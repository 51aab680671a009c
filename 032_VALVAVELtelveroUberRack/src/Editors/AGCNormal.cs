namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the automatic gain control.</summary>
	public class AGCNormal : DefaultObjectEditor
	{
		public AGCNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
