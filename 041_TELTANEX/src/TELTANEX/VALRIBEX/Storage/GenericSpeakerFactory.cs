using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Makes the empty generic speakers that venue files are read into (FromXml fills them).
    /// </summary>
    public class GenericSpeakerFactory : IGenericSpeakerFactory
    {
        public IGenericSpeaker CreateGenericSpeaker()
        {
            return new GenericSpeaker();
        }
    }
}
