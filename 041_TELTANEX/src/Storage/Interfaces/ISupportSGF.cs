/*
 * One interface exposes a read-only Guid identity; the derived one also lets callers set it.
 */
using System;

namespace Storage.Interfaces
{
    public interface ISGFIdentifier
    {
        Guid SGFIdentity { get; } 
    }

    public interface ISupportSGF: ISGFIdentifier
    {
        void SetSGFIdentity(Guid value);
    }
}
