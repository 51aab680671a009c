namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The module editor base under the name of the earlier dbx editors (RTANormal, OutDelayTablet): a telveroControlForm.</summary>
	public class dbxControlForm : telveroControlForm
	{
		public dbxControlForm()
		{
		}

		public dbxControlForm(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o)
		{
		}
	}
}
