/*
 * Orders storage objects so that rack objects come before any other object. Rack objects sort by
 * column and then row, and all other objects sort by address. A null argument throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
    public class ObjectComparer : IComparer<TELTANEX.VALRIBEX.Storage.Object>
    {
        public int Compare(TELTANEX.VALRIBEX.Storage.Object x, TELTANEX.VALRIBEX.Storage.Object y)
        {
            if (x == null)
                throw new ArgumentNullException("ObjectComparer can only compare TELTANEX.VALRIBEX.Storage.Object classes.", "x");
            else if (y == null)
                throw new ArgumentNullException("ObjectComparer can only compare TELTANEX.VALRIBEX.Storage.Object classes.", "y");

            // Mixed pairs, with only one rack object, place the rack object first.
            if ((x is UberRackObject) != (y is UberRackObject))
                return (x is UberRackObject) ? -1 : 1;

            // After the mixed case, only pairs of the same kind remain. Shifting Column left 8
            // bits before adding Row keeps column dominant: column 1 row 200 gives 456, which
            // sorts before column 2 row 5 at 517.
            if (x is UberRackObject && y is UberRackObject)
            {
                UberRackObject a = (UberRackObject)x;
                UberRackObject b = (UberRackObject)y;

                return ((a.Column << 8) + a.Row) - ((b.Column << 8) + b.Row);
            }

            // Neither object is a rack object here, so the address difference decides the order.
            return (int)(x.Address - y.Address);

        }
    }
}
