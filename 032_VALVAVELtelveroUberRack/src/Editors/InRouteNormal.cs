namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the input router.</summary>
	public class InRouteNormal : DefaultObjectEditor
	{
		public InRouteNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
