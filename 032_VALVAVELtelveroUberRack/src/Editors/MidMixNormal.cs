namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the mid mixer.</summary>
	public class MidMixNormal : DefaultObjectEditor
	{
		public MidMixNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
