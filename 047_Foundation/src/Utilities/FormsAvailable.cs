namespace Utilities
{
    /// <summary>
    /// The kinds of panel a device offers, as bit flags (Single, Tabbed, or device-specific
    /// bits).
    /// </summary>
    public class FormsAvailable
    {
        public const byte Single = 0x1;
        public const byte Tabbed = 0x2;

        public FormsAvailable(byte forms)
        {
            Forms = forms;
        }

        public byte Forms { get; private set; }

        public bool Has(byte form)
        {
            return (Forms & form) == form;
        }
    }
}
