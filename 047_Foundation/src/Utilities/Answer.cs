namespace Utilities
{
    /// <summary>
    /// A button a <see cref="Dialog{T}"/> offers and the response it returns. Each answer is one
    /// instance under all its spellings, so OK == Ok and the given response compares with ==.
    /// </summary>
    public sealed class Answer
    {
        private readonly string _text;

        private Answer(string text)
        {
            _text = text;
        }

        public static Answer OK { get; } = new Answer("OK");
        public static Answer Ok => OK;
        public static Answer YES { get; } = new Answer("Yes");
        public static Answer NO { get; } = new Answer("No");
        public static Answer CANCEL { get; } = new Answer("Cancel");
        public static Answer Cancel => CANCEL;
        public static Answer Continue { get; } = new Answer("Continue");

        /// <summary>The button caption.</summary>
        public override string ToString() => _text;
    }
}
