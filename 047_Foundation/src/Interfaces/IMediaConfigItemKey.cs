using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The key of a media configuration item; keys with the same Guid are equal.
    /// </summary>
    public interface IMediaConfigItemKey
    {
        Guid Guid { get; }
    }
}
