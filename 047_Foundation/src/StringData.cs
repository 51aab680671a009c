namespace Foundation
{
    /// <summary>
    /// One entry of a state variable's list of values: its label and its text with unit.
    /// </summary>
    public class StringData
    {
        public StringData(string label, string unitString)
        {
            Label = label;
            UnitString = unitString;
        }

        public string Label { get; private set; }

        public string UnitString { get; private set; }
    }
}
