/*
 * Defines a factory contract that builds an IAKGVirtualDevice from one packed tuple holding a
 * VELROVELDevice, limit blocks and other settings.
 */
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;
using TELTANEX.VELROVEL.Storage;
using System;
using System.Collections.Generic;

namespace CYNERIO.Utilities.Interfaces
{
    public interface IVDFactory
    {
        IAKGVirtualDevice CreateVD(Tuple<ushort, byte[], double, double, VELROVELDevice, List<IAKGFrequencyLimitBlocks>, string, Tuple<string>> obj);
    }
}
