namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the input delay.</summary>
	public class DelayNormal : DefaultObjectEditor
	{
		public DelayNormal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
