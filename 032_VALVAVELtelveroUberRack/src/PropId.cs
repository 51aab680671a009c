namespace telveroCommon.VALVAVEL.Pro
{
	/// <summary>Ids of the product properties (the main panel names the type; no member is read).</summary>
	public enum PropId
	{
	}
}
