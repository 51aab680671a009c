using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrownBenelux;
using CyriTix;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace GarlaRa
{
    /// <summary>
    /// The rest of VRProductForm that is not in the tree: its fields, InitSVIDs binding the
    /// controls to the state variables of the rack's units, the primary-input snapshot the
    /// secondary-input routing compares, and the preset recall button.
    /// </summary>
    public partial class VRProductForm
    {
        private CrownBeneluxBase cNode;
        private TELTANEX.VALRIBEX.Storage.Object obj;
        private bool formInitializing;
        private bool updatingPrimaryInputs;
        private bool compressorMasterEnable;
        private RadioButton compRadChecked;
        private List<object> storedPrimaryInputs = new List<object>();

        protected override void SetPresetRecallButtons(bool isEnable)
        {
            btnPresetRecall.Enabled = isEnable;
        }

        /// <summary>The rack's first three units that are CrownITechHD nodes (null where a slot has none).</summary>
        private CrownITechHD Unit(int slot)
        {
            return _NodeList.Count > slot && _NodeList[slot] != null ? _NodeList[slot].GetNode() as CrownITechHD : null;
        }

        private IEnumerable<CrownITechHD> Units()
        {
            return Enumerable.Range(0, 3).Select(Unit).Where(n => n != null);
        }

        private static StateVariableItem[] Items(IEnumerable<TELTANEX.VALRIBEX.Storage.Object> objects, ushort svID)
        {
            return objects.Where(o => o != null && o.StateVariables.Contains(svID)).Select(o => new StateVariableItem(o, svID)).ToArray();
        }

        private static TELTANEX.VALRIBEX.Storage.Object ChannelObject(Node node, byte objectClass, int channel)
        {
            return node == null ? null : node.NodeManager.Objects.FindObjectByClassId(objectClass).FirstOrDefault(o => (o.Address & 0xFF) == channel);
        }

        /// <summary>The enable SVs of eight filters (from firstFilter) on both input EQs of one unit.</summary>
        private static IEnumerable<StateVariableItem> FilterEnables(CrownBeneluxBase node, ushort firstFilter)
        {
            foreach (TELTANEX.VALRIBEX.Storage.Object eq in node.ObjInputEQ.Take(2))
                for (ushort f = firstFilter; f < firstFilter + 8; f++)
                    yield return new StateVariableItem(eq, (ushort)(f * 6));
        }

        /// <summary>
        /// Binds the rack-wide controls to every unit: the input setup selections (amp-global SVs
        /// 33, 34, 35), the fader link (SV 4), each unit's input routing, the three filter graphs on the units' input EQs, the
        /// input delays (one spinner per unit and channel, in seconds, feet and metres) and the
        /// compressor of the channel picked below.
        /// </summary>
        protected override void InitSVIDs()
        {
            var globals = Units().Select(n => n.ObjAmpGlobal).ToList();
            cbPrimaryInput.StateVariableItems = Items(globals, GarlaRa.PrimaryInputSVID);
            ilInputSetup.StateVariableItems = Items(globals, GarlaRa.PrimaryInputSVID);
            cbSecondaryInput.StateVariableItems = Items(globals, GarlaRa.SecondaryInputSVID);
            cbOutputConfig.StateVariableItems = Items(globals, GarlaRa.OutputConfigSVID);
            ilOutputSetup.StateVariableItems = Items(globals, GarlaRa.OutputConfigSVID);
            btnItechLink.StateVariableItems = Items(globals, GarlaRa.FaderLinkSVID);
            cbPrimaryInput.ValueArray = Choices(cNode.ObjAmpGlobal.StateVariables[GarlaRa.PrimaryInputSVID]);
            cbSecondaryInput.ValueArray = Choices(cNode.ObjAmpGlobal.StateVariables[GarlaRa.SecondaryInputSVID]);
            cbOutputConfig.ValueArray = Choices(cNode.ObjAmpGlobal.StateVariables[GarlaRa.OutputConfigSVID]);

            // Each unit's own routing, per channel: changing one makes the rack's selection Custom.
            TeltaNexComboBox[][] primary = { new[] { cbPrimaryA1C1, cbPrimaryA1C2 }, new[] { cbPrimaryA2C1, cbPrimaryA2C2 }, new[] { cbPrimaryA3C1, cbPrimaryA3C2 } };
            TeltaNexComboBox[][] secondary = { new[] { cbSecondaryA1C1, cbSecondaryA1C2 }, new[] { cbSecondaryA2C1, cbSecondaryA2C2 }, new[] { cbSecondaryA3C1, cbSecondaryA3C2 } };
            for (int slot = 0; slot < 3; slot++)
                for (int ch = 0; ch < 2; ch++)
                {
                    var router = new[] { ChannelObject(Unit(slot), GarlaRa.InputRouterClass, ch + 1) };
                    primary[slot][ch].StateVariableItems = Items(router, GarlaRa.RouterPrimarySVID);
                    secondary[slot][ch].StateVariableItems = Items(router, GarlaRa.RouterSecondarySVID);
                    primary[slot][ch].ValueArray = secondary[slot][ch].ValueArray = Enumerable.Range(0, 7).Select(v => new DiscreteItem { Label = v.ToString(), Value = v.ToString() }).ToArray();
                }

            InitializeGraphSetup();
            InitGraph();
            AttachNodeSVsToGraph_InputEQ_8(eqGraph1to8, Units().SelectMany(n => FilterEnables(n, 0)).ToArray());
            AttachNodeSVsToGraph_InputEQ_8(eqGraph9to16, Units().SelectMany(n => FilterEnables(n, 8)).ToArray());
            AttachNodeSVsToGraph_eqGraphAll(Units().SelectMany(n => FilterEnables(n, 0).Concat(FilterEnables(n, 8))).ToArray());

            TeltaNexSpinner[][] delays =
            {
                new[] { spSecondsC1A1, spFeetC1A1, spMetersC1A1, spSecondsC2A1, spFeetC2A1, spMetersC2A1 },
                new[] { spSecondsC1A2, spFeetC1A2, spMetersC1A2, spSecondsC2A2, spFeetC2A2, spMetersC2A2 },
                new[] { spSecondsC1A3, spFeetC1A3, spMetersC1A3, spSecondsC2A3, spFeetC2A3, spMetersC2A3 },
            };
            for (int slot = 0; slot < 3; slot++)
                for (int k = 0; k < 6; k++)
                    delays[slot][k].StateVariableItems = Items(new[] { ChannelObject(Unit(slot), GarlaRa.InputDelayClass, k / 3 + 1) }, GarlaRa.DelaySVID);
            BindCompressor();
        }

        private static DiscreteItem[] Choices(StateVariable sv)
        {
            return sv.UnitStrings.Select((s, i) => new DiscreteItem { Label = s, Value = i.ToString() }).ToArray();
        }

        /// <summary>Takes a copy of every unit's primary input (SV 17 of both input routers).</summary>
        private void StorePrimaryInputs()
        {
            storedPrimaryInputs = PrimaryInputs();
        }

        /// <summary>True when the units' primary inputs are those StorePrimaryInputs took.</summary>
        private bool ComparePrimaryInputs()
        {
            return PrimaryInputs().SequenceEqual(storedPrimaryInputs);
        }

        private List<object> PrimaryInputs()
        {
            return Units().SelectMany(n => n.ObjInputRouter.Take(2)).Select(r => r.StateVariables[GarlaRa.RouterPrimarySVID].Value).ToList();
        }

        /// <summary>The compressor spinners follow the unit and channel of the checked button.</summary>
        private void rbComp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                compRadChecked = (RadioButton)sender;
                BindCompressor();
            }
        }

        private void BindCompressor()
        {
            RadioButton[] buttons = { rbA1C1, rbA1C2, rbA2C1, rbA2C2, rbA3C1, rbA3C2 };
            int k = System.Array.IndexOf(buttons, compRadChecked);
            if (k < 0)
                return;
            TELTANEX.VALRIBEX.Storage.Object comp = ChannelObject(Unit(k / 2), GarlaRa.InputCompressorClass, k % 2 + 1);
            spAttackTime.Attach(Items(new[] { comp }, GarlaRa.AttackTimeSVID));
            spReleaseTime.Attach(Items(new[] { comp }, GarlaRa.ReleaseTimeSVID));
        }
    }
}
