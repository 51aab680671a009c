namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Rack side given for this speaker; None means any side.
    /// </summary>
    public interface IHaveAssociatedRackOrientation
    {
		/// <summary>
		/// Gets or sets the proscribed rack orientation setting for this speaker
		/// </summary>
		HouseOrientation AssociatedRackOrientation { get; set; }
    }
}
