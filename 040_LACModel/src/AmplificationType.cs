/*
 * Amplification types; the only member, I-Tech HD, is 0 and so the default.
 */
namespace LACModel
{
    using System.ComponentModel;

    public enum AmplificationType
    {
        [Description("I-Tech HD")]
        ITechHD = 0
    }
}
