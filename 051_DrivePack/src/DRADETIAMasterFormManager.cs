/*
 * Builds the master control panel that matches a form identifier, keyed by the slot number packed
 * into that identifier's network address. The enum sets one slot value for each panel kind, and
 * the factory switch maps each value to its panel class. Only the slot part of the address decides
 * the panel; the card and port parts are split out but not used.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace DrivePack
{
    /// <summary>
    /// Slot numbers for the panel kinds. Values follow declaration order from Unknown = 0, so
    /// Presets is 1, Amp1 is 9 and Bandpass is 44. Inserting or reordering members shifts every
    /// later value and changes which slot opens which panel.
    /// </summary>
    public enum DRADETIAForms
    {
        /// <summary>
        /// Slot 0 has no case in GetMasterFormProxy, so it falls to the default branch and yields
        /// null.
        /// </summary>
        Unknown = 0x0000,
        Presets,
        Foldback,
        SigGen,
        Table,
        Input,
        InputCompress,
        InputDelay,
        /// <summary>
        /// The model-specific panels come in pairs, AN first and CN second, so each AN slot is odd
        /// and its CN partner is the next even number (VT4888AN is 21, VT4888CN is 22).
        /// </summary>
        InputEQ,
        Amp1,
        Amp2,
        Amp3,
        Load1,
        Load2,
        Load3,
        SpkrProcess1,
        SpkrProcess2,
        SpkrProcess3,
        Factory,
        ProductNormal,
        ProductBasic,
        DPMasterVT4888AN,
        DPMasterVT4888CN,
        DPMasterVT4882AN,
        DPMasterVT4882CN,
        DPMasterVT4889AN,
        DPMasterVT4889CN,
        DPMasterVT4880AN,
        /// <summary>
        /// The three monitor panels and Bandpass are the highest slots. Bandpass is 44, the largest
        /// value any case handles.
        /// </summary>
        DPMasterVT4880CN,
        DPMasterVP7212AN,
        DPMasterVP7212CN,
        DPMasterVP7215AN,
        DPMasterVP7215CN,
        DPMasterVP7315AN,
        DPMasterVP7315CN,
        DPMasterVPSB7118AN,
        DPMasterVPSB7118CN,
        DPMasterVT4881AN,
        DPMasterVT4881CN,
        DPMasterVT4887AN,
        DPMasterVT4887CN,
        TMMonitor,
        MasterMonitor,
        Monitor,
        Bandpass,
    }

    public class DRADETIAMasterFormManager : MasterControlPanel
    {
        /// <summary>
        /// Returns a new panel for the slot in frmID's address, built over nodeList, or null for an
        /// unknown slot. Callers must handle the null. supportCN and IsItech do not affect the
        /// result.
        /// </summary>
        public static MasterControlPanel GetMasterFormProxy(FormId frmID, List<PanelNode> nodeList, bool supportCN, bool IsItech)
        {
            byte slot = 0;
            byte card;
            byte port;
            // Only the low 16 bits of the object address are kept before they are split into card,
            // port and slot. Each enum value is cast to byte to match slot, so a value above 255
            // could never match.
            CyriTix.BraveRia.SplitObjectAddress(((IQNetAddress)frmID).obj & 0xFFFF, out card, out port, out slot);
            switch (slot)
            {
                // Presets and Foldback both reach this case, so slots 1 and 2 open the same
                // foldback panel.
                case ((byte)DRADETIAForms.Presets):
                case ((byte)DRADETIAForms.Foldback):
                    return new DPMasterFoldbackForm(nodeList);
                case ((byte)DRADETIAForms.SigGen):
                    return new DPMasterSigGenForm(nodeList);
                case ((byte)DRADETIAForms.Table):
                    return new DPMasterTableForm(nodeList);
                case ((byte)DRADETIAForms.Input):
                    return new DPMasterInputForm(nodeList);
                case ((byte)DRADETIAForms.InputCompress):
                    return new DPMasterCompressorForm(nodeList);
                case ((byte)DRADETIAForms.InputDelay):
                    return new DPMasterDelayForm(nodeList);
                case ((byte)DRADETIAForms.InputEQ):
                    return new DPMasterInputEQForm(nodeList);
                // The Amp, Load and speaker-processing slots share one panel class per kind, and
                // the 1 to 3 index tells the instances apart. Slot 10 (Amp2), for example, builds
                // DPMasterAmpForm with index 2.
                case ((byte)DRADETIAForms.Amp1):
                    return new DPMasterAmpForm(nodeList, 1);
                case ((byte)DRADETIAForms.Amp2):
                    return new DPMasterAmpForm(nodeList, 2);
                case ((byte)DRADETIAForms.Amp3):
                    return new DPMasterAmpForm(nodeList, 3);
                case ((byte)DRADETIAForms.Load1):
                    return new DPMasterLoadForm(nodeList, 1);
                case ((byte)DRADETIAForms.Load2):
                    return new DPMasterLoadForm(nodeList, 2);
                case ((byte)DRADETIAForms.Load3):
                    return new DPMasterLoadForm(nodeList, 3);
                case ((byte)DRADETIAForms.SpkrProcess1):
                    return new DPMasterSpkrProcForm(nodeList, 1);
                case ((byte)DRADETIAForms.SpkrProcess2):
                    return new DPMasterSpkrProcForm(nodeList, 2);
                case ((byte)DRADETIAForms.SpkrProcess3):
                    return new DPMasterSpkrProcForm(nodeList, 3);
                case ((byte)DRADETIAForms.Factory):
                    return new DPMasterFactoryForm(nodeList);
                case ((byte)DRADETIAForms.ProductNormal):
                    return new DPMasterFlowForm(nodeList);
                case ((byte)DRADETIAForms.ProductBasic):
                    return new DPMasterBasicForm(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4888AN):
                    return new DPMasterVT4888AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4888CN):
                    return new DPMasterVT4888CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4882AN):
                    return new DPMasterVT4882AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4882CN):
                    return new DPMasterVT4882CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4889AN):
                    return new DPMasterVT4889AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4889CN):
                    return new DPMasterVT4889CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4880AN):
                    return new DPMasterVT4880AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4880CN):
                    return new DPMasterVT4880CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7212AN):
                    return new DPMasterVP7212AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7212CN):
                    return new DPMasterVP7212CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7215AN):
                    return new DPMasterVP7215AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7215CN):
                    return new DPMasterVP7215CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7315AN):
                    return new DPMasterVP7315AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVP7315CN):
                    return new DPMasterVP7315CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVPSB7118AN):
                    return new DPMasterVPSB7118AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVPSB7118CN):
                    return new DPMasterVPSB7118CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4881AN):
                    return new DPMasterVT4881AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4881CN):
                    return new DPMasterVT4881CN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4887AN):
                    return new DPMasterVT4887AN(nodeList);
                case ((byte)DRADETIAForms.DPMasterVT4887CN):
                    return new DPMasterVT4887CN(nodeList);
                case ((byte)DRADETIAForms.TMMonitor):
                    return new DPTMMonitorForm(nodeList);
                case ((byte)DRADETIAForms.MasterMonitor):
                    return new DPMasterMonitorForm(nodeList);
                case ((byte)DRADETIAForms.Monitor):
                    return new DPMonitorForm(nodeList);
                case ((byte)DRADETIAForms.Bandpass):
                    return new DPMasterBandpassForm(nodeList);
                // Slot 0 (Unknown) and any slot from 45 to 255 end here.
                default:
                    return null;
            }
        }
    }
}
