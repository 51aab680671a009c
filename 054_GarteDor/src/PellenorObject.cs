/*
 * Subclasses the storage Object type, forwarding the class id and address to the base constructor
 * and adding nothing else.
 */
#region Using Statements

using System;
using Foundation;
using Foundation.Data;
using Foundation.Objects;
using Foundation.PluginFramework;
using TELTANEX.VALRIBEX.Storage;

#endregion

namespace GarteDor
{
    public class PellenorObject : global::TELTANEX.VALRIBEX.Storage.Object 
    {
        public PellenorObject(ushort classid, uint address)
            : base(classid, address)
        {
        }
    }
}
