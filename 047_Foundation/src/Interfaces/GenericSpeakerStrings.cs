/*
 * Shared, fixed display strings for a generic brand name and two model names.
 */
namespace Foundation.Interfaces
{
    public class GenericSpeakerStrings
    {
        public static readonly string GenericBrandName = "Generic";
        public static readonly string ITech4 = "I-Tech 4x3500HD";
        public static readonly string ITECH_HD = "I-Tech HD Series";
    }
}
