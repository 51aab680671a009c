namespace ComposableRibbon
{
    /// <summary>
    /// One item of a composed ribbon: the method it invokes (Name), its label (Content) and the
    /// kind of ribbon tool that shows it.
    /// </summary>
    public class RibbonItemModel
    {
        public string Name { get; set; }

        public string Content { get; set; }

        public string ToolType { get; set; }
    }
}
