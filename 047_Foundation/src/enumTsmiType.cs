namespace Foundation
{
    /// <summary>The menu-item kind a wireless preset item is shown as; no member is named by the code yet.</summary>
    public enum enumTsmiType
    {
    }
}
