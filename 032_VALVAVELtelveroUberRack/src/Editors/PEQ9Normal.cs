namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The desktop editor of the nine-band parametric EQ.</summary>
	public class PEQ9Normal : DefaultObjectEditor
	{
		public PEQ9Normal(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, false)
		{
		}
	}
}
