namespace CyriTix
{
    /// <summary>
    /// Raised by a CrownProgIcon when its object is copied or pasted; the sender is the icon.
    /// </summary>
    public delegate void CopyPasteHandler(CrownProgIcon sender);
}
