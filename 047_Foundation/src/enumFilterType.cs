namespace Foundation
{
    /// <summary>The RF filter kind of a wireless device; no member is named by the code yet.</summary>
    public enum enumFilterType
    {
    }
}
