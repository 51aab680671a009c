namespace Foundation.Interfaces
{
    /// <summary>
    /// The venue view model of a VRack (a virtual rack of amplifiers).
    /// </summary>
    public interface IPMVRackViewModel
    {
    }
}
