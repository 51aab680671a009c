namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>Two whole numbers kept together (a circuit and a channel, a column and a row).</summary>
    public class IntPair
    {
        public IntPair(int first, int second)
        {
            First = first;
            Second = second;
        }

        public int First { get; private set; }

        public int Second { get; private set; }
    }
}
