namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>One choice of a combo box or radio buttons: the label shown and the value written.</summary>
    public class DiscreteItem
    {
        public string Label { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }
}
