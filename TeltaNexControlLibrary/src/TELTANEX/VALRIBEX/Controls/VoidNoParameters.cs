namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A call with no parameters and no result, e.g. for Control.Invoke.</summary>
    public delegate void VoidNoParameters();
}
