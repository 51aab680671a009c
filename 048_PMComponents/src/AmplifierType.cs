/*
 * Three amplifier type values, named as they stand.
 */
namespace PMComponents
{
    public enum AmplifierType
    {
        HD2_HD4,
        DPDA,
        Vi12,
    }
}
