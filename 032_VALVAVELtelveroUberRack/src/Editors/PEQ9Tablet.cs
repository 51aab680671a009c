namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>The tablet editor of the nine-band parametric EQ.</summary>
	public class PEQ9Tablet : DefaultObjectEditor
	{
		public PEQ9Tablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o, true)
		{
		}
	}
}
