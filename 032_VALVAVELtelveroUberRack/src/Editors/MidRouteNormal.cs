namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the mid router.</summary>
	public class MidRouteNormal : DefaultObjectEditor
	{
		public MidRouteNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
