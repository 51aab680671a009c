using System;
using System.Windows.Forms;

using Foundation;
using VALVAVEL.telvero;
using UberCommon;
using System.Xml.Schema;
using dbxEditors;
using VALVAVEL.UberLogger;
using Utilities;

using System.ComponentModel.Composition;
using dbxEditors.Infrastructure;
using Caliburn.Micro;

namespace VALVAVEL.telvero.UberRack.Editors
{
    public partial class OutDelayTablet : dbxControlForm
    {
        private void Revert_Click(object sender, EventArgs e)
        {
            OnRevert();
        }

        public override void cacheOrigSVVals()
        {
            // Cache the state variables for all objects of our type in this virtual device
            prevSVVals.Clear();
            for (UInt16 i = 0; i < 8; i++)
            {
                UberRackObject deviceSetting = (_O.Parent as UberRackVirtualDevice).FindObject(13, (Byte)i);

                if (deviceSetting != null)
                {
                    for (UInt16 j = 0; j < deviceSetting.StateVariables.Collection.Count; j++)
                    {
                        // Values from all found objects are appended in object order, then
                        // state-variable order, into one flat list.
                        prevSVVals.Add(deviceSetting.StateVariables[j].Value);
                    }
                }
            }
        }

        // This is used by the restoreOrigSvVals when a control property is reverted.
        // In our case, we need to account for the possibility that not all of these give us the StateVariable count that we expect in our custom cacheOrigSVVals.
        // So custom code is needed to make sure we only write back to the same objects and state variables that we read from.
        public override void restoreOrigSVVals()
        {
            // Restore the original SV values to all objects we cached
            UInt16 item = 0;

            // This must walk the same indices 0 to 7 in the same order as cacheOrigSVVals, or the
            // cached values land on the wrong objects.
            for (UInt16 i = 0; i < 8; i++)
            {
                UberRackObject deviceSetting = (_O.Parent as UberRackVirtualDevice).FindObject(13, (Byte)i);

                if (deviceSetting != null)
                {
                    for (UInt16 j = 0; j < deviceSetting.StateVariables.Collection.Count; j++)
                    {
                        // A value flagged MissingButIgnored is not written or announced, but its
                        // cache slot still counts toward the index.
                        if ((deviceSetting.StateVariables[j].Flags & StateVariableFlags.MissingButIgnored) != StateVariableFlags.MissingButIgnored)
                        {
                            // The flat index assumes every found object has the same
                            // StateVariables count as when cached. For example, with 4 values per
                            // object, the third found object's index 2 reads cache slots 8 to 11.
                            deviceSetting.StateVariables[j].Value = prevSVVals[(item * deviceSetting.StateVariables.Collection.Count) + j];
                            deviceSetting.StateVariables[j].FireChangeNotification(this, eSvChangeType.LoadedFromDbx);
                        }
                    }
                    // This advances only for objects that were found, in step with the cache,
                    // which adds nothing for absent ones.
                    item++;
                }
            }
        }
    }
}
