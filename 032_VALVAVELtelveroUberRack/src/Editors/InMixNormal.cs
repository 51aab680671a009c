namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the input mixer.</summary>
	public class InMixNormal : DefaultObjectEditor
	{
		public InMixNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
