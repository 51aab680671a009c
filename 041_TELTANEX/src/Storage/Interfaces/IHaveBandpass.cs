/*
 * Contract for types that list their bandpasses or fetch one by device and index.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace Storage.Interfaces
{
    public interface IHaveBandpass
    {
        IEnumerable<IBandpass> GetBandpasses();
        IBandpass GetBandpass(Node device, int bandpassIndex);
    }
}
