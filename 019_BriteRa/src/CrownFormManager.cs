/*
 * Turns a requested control form address on a Crown node into a FormProxy, creating the window
 * behind it on first request. GetFormProxy checks the ControlForms slot for the address and runs
 * the switch only while that slot is empty. The switch picks a window class from the CrownForms
 * value and, for the General, Foldback and Input forms, also from the node's NodeManager.ClassID.
 * A filled slot carries over between calls, so later requests for the same address get the same
 * window back. Each call then hooks CrownForm_Closed to any window present and returns a proxy
 * identified by the node address and the form address.
 */
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Networking;
using System.Windows.Forms;
using Foundation;
using Utilities;
using CrownDRADETIACommon;
using TeltaNexControlLibrary;

namespace BriteRa
{
    public class CrownFormManager : FormManager
    {
        #region Construction

        /// <summary>
        /// The node goes to FormManager, and GetFormProxy builds its windows and FormId from node.
        /// </summary>
        public CrownFormManager( Node node )
            : base( node )
        {
        }

        #endregion
        #region GetFormProxy
        /// <summary>
        /// A proxy is returned even when no window exists for the address; it then wraps a null
        /// form, as happens for every case below that only breaks.
        /// </summary>
        public override FormProxy GetFormProxy( uint anAddr )
        {
            // A window already in the slot is returned as is, so the ClassID checks below are not
            // repeated for it.
            if ( ControlForms[ (int)anAddr ] == null )
            {
                // The address is narrowed to 16 bits for the enum cast, while the slot index uses
                // the full value.
                switch ( (CrownForms)( ushort )anAddr )
                {
                    // These forms get no window here, so their slot stays null and each request
                    // for them runs the switch again and yields a proxy with a null form.
                    case CrownForms.Preset:
                    case CrownForms.Theater:
                    case CrownForms.InputEQ1:
                    case CrownForms.InputEQ2:
                    case CrownForms.InputDelay1:
                    case CrownForms.InputDelay2:
                    case CrownForms.XOver:
                    case CrownForms.OutputEQ1:
                    case CrownForms.OutputEQ2:
                    case CrownForms.OutputDelay1:
                    case CrownForms.OutputDelay2:
                    case CrownForms.Matrix:
                    case CrownForms.BassMgmt:
                    case CrownForms.Test:
                        break;
                    case CrownForms.ItechGeneral:
                        ControlForms[(int)anAddr] = new PIPGeneralFormITECH(node);
                        break;
                    // Foldback and General each have one window class for the PIPUSP3CN class id
                    // and another for every other class id.
                    case CrownForms.Foldback:
                        if (node.NodeManager.ClassID == (int)Assemblies.PIPUSP3CN)
                            ControlForms[(int)anAddr] = new PIPFoldbackFormCN(node);
                        else
                            ControlForms[(int)anAddr] = new PIPFoldBackFormLB(node);
                        break;
                    case CrownForms.General:
                        if (node.NodeManager.ClassID == (int)Assemblies.PIPUSP3CN)
                            ControlForms[(int)anAddr] = new PIPGeneralFormCN(node);
                        else
                            ControlForms[(int)anAddr] = new PIPGeneralForm(node);
                        break;
                    case CrownForms.SigGen:
                        ControlForms[ (int)anAddr ] = new PIPSigGenForm( node );
                        break;
                    case CrownForms.Input1:
                    case CrownForms.Input2:
                        // The class id checks run in order PIPLite, PIPUSP3CN, PIPUSP3G2, and
                        // PIPInputForm covers any other; Input1 and Input2 still get separate
                        // instances in their own slots.
                        if (node.NodeManager.ClassID == (int)Assemblies.PIPLite)
                            ControlForms[(int)anAddr] = new PIPInputFormLITE(node);
                        else if (node.NodeManager.ClassID == (int)Assemblies.PIPUSP3CN)
                            ControlForms[(int)anAddr] = new PIPInputFormCN(node);
                        else if (node.NodeManager.ClassID == (int)Assemblies.PIPUSP3G2)
                            ControlForms[(int)anAddr] = new PIPInputFormITECH(node);
                        else
                            ControlForms[(int)anAddr] = new PIPInputForm(node);
                        break;
                    // Each paired form from here on builds the same window class and passes
                    // channel 1 or 2 as the second argument.
                    case CrownForms.InCompress1:
                        ControlForms[ (int)anAddr ] = new PIPCompressorForm( node, 1 );
                        break;
                    case CrownForms.InCompress2:
                        ControlForms[ (int)anAddr ] = new PIPCompressorForm( node, 2 );
                        break;
                    case CrownForms.OutLimiter1:
                        ControlForms[ (int)anAddr ] = new PIPLimiterForm( node, 1 );
                        break;
                    case CrownForms.OutLimiter2:
                        ControlForms[ (int)anAddr ] = new PIPLimiterForm( node, 2 );
                        break;
                    case CrownForms.Amp1:
                        ControlForms[ (int)anAddr ] = new PIPAmpForm( node, 1 );
                        break;
                    case CrownForms.Amp2:
                        ControlForms[ (int)anAddr ] = new PIPAmpForm( node, 2 );
                        break;
                    case CrownForms.Load1:
                        ControlForms[ (int)anAddr ] = new PIPLoadForm( node, 1 );
                        break;
                    case CrownForms.Load2:
                        ControlForms[ (int)anAddr ] = new PIPLoadForm( node, 2 );
                        break;
                    case CrownForms.SpkrProcess1:
                        ControlForms[ (int)anAddr ] = new PIPSpkrSetupForm( node, 1 );
                        break;
                    case CrownForms.SpkrProcess2:
                        ControlForms[ (int)anAddr ] = new PIPSpkrSetupForm( node, 2 );
                        break;
                    case CrownForms.InputProcess1:
                        ControlForms[ (int)anAddr ] = new PIPInputEQForm( node, 1 );
                        break;
                    case CrownForms.InputProcess2:
                        ControlForms[ (int)anAddr ] = new PIPInputEQForm( node, 2 );
                        break;
                    case CrownForms.OutputProcess1:
                    case CrownForms.OutputProcess2:
                        // The master speaker processing window over this node's output 1 or 2.
                        int output = (ushort)anAddr - (ushort)CrownForms.OutputProcess1 + 1;
                        // The window gets a list with one panel channel that holds one output
                        // channel; for OutputProcess1 the expression gives 0 + 1 = 1, so the
                        // channel is named Output1 with number 1.
                        ControlForms[(int)anAddr] = new PIPMasterSpkrProcForm(new System.Collections.Generic.List<TELTANEX.VALRIBEX.Controls.PanelNodeChannel> { new TELTANEX.VALRIBEX.Controls.PanelNodeChannel(node, new[] { new Channel("Output" + output, output, eChannelType.Output) }) });
                        break;
                    // Like the earlier group, these forms get no window and their slot stays
                    // empty.
                    case CrownForms.XOverProcess:
                    case CrownForms.ItechFEQ1:
                    case CrownForms.ItechFEQ2:
                    case CrownForms.ItechFEQ3:
                    case CrownForms.ItechOutEQ1:
                    case CrownForms.ItechOutEQ2:
                    case CrownForms.ItechLoadImp1:
                    case CrownForms.ItechLoadImp2:
                    case CrownForms.ItechVoltage:
                        break;
                    case CrownForms.MSICustomFactory:
                        ControlForms[(int)anAddr] = new ITechFactoryMode(node);
                        break;
                }
            }
            // The closed handler is attached on every call that has a window, whether it was just
            // created or reused.
            if ( ControlForms[ (int)anAddr ] != null )
                ControlForms[ (int)anAddr ].Closed += CrownForm_Closed;
            // Every form from this manager is offered as the Control type, both in the
            // available-forms set and in the proxy itself.
            FormsAvailable forms = new FormsAvailable( (byte)FormTypes.Control );
            // The middle part of the id is fixed at 0, and the address part is anAddr at its full
            // width, not the 16-bit value used in the switch.
            FormId id = new FormId( node.Address, (byte)0, anAddr );
            return new FormProxy( ControlForms[ (int)anAddr ], id, forms, FormTypes.Control );
        }
        #endregion

    }
}
