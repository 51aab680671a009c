namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How a control is tied to the devices: normally; editable only offline; always offline (it drives system functions, not variables); attached to its variables.</summary>
    public enum ControlAttachMode
    {
        Normal,
        EditOnlyOffline,
        AlwaysOffline,
        svAttached,
        /// <summary>The control has no node's variables to show.</summary>
        NoNode
    }
}
