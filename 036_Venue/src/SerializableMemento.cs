using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Foundation.Interfaces;

namespace Venue
{
    /// <summary>
    /// A snapshot of any serializable object: SetState stores its serialized bytes and each
    /// GetState gives a new copy read back from them.
    /// </summary>
    [Serializable]
    public class SerializableMemento : IMemento
    {
        private byte[] _state;

        public SerializableMemento()
        {
        }

        protected SerializableMemento(SerializationInfo info, StreamingContext context)
        {
            _state = (byte[])info.GetValue("State", typeof(byte[]));
        }

        public object GetState()
        {
            using (MemoryStream stream = new MemoryStream(_state))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }

        public void SetState(object state)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, state);
                _state = stream.ToArray();
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("State", _state);
        }
    }
}
