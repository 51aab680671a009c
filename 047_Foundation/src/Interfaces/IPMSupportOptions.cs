/*
 * Support options extended with access to the full PM preferences object.
 */
namespace Foundation.Interfaces
{
    public interface IPMSupportOptions : ISupportOptions
    {
        IPMPreferences PMPrefs { get; }
    }
}
