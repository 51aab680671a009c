/*
 * Defines the compressor release setting as a SLOPE law over 99 tenths-unit steps held in
 * descending order. The table is built segment by segment in an ArrayList and then copied into a
 * double array.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using System.Collections;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompReleaseControlType.
    /// </summary>
    [Serializable]
    public class CompReleaseSV : UberRackSV
    {
        public CompReleaseSV(TELTANEX.VALRIBEX.Storage.Object parent,
                                        UberRackTables.eSvTypes classID,
                                        ushort svID,
                                        Foundation.eSvValueTypes type,
                                        string name,
                                        object min,
                                        object max,
                                        object defaultVal,
                                        byte flags) : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.TENTHS;
            // Declares the table order as descending, matching the loops below.
            _UnitValueOrder = Order.Descending;

            ArrayList a = new ArrayList();

            int i = 0;

            // 360-200 by 20 (9 values), 190-100 by 10 (10), 96-80 by 4 (5), 78-50 by 2 (15) and
            // 49-20 by 1 (30). Each value is cast to double so the ToArray call can convert it.
            for (i = 360; i >= 200; i -= 20)
                a.Add((double)i);

            for (i = 190; i >= 100; i -= 10)
                a.Add((double)i);

            for (i = 96; i >= 80; i -= 4)
                a.Add((double)i);

            for (i = 78; i >= 50; i -= 2)
                a.Add((double)i);

            for (i = 49; i >= 20; i--)
                a.Add((double)i);

            // Then 19.5 down to 5.0 in 0.5 steps (30 values), continuing straight on from 20 so
            // the whole table stays strictly descending.
            for (i = 195; i >= 50; i -= 5)
                a.Add((double)i / 10.0);


            this.UnitValues = (double[])a.ToArray(typeof(double));
        }

        public CompReleaseSV(CompReleaseSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}
