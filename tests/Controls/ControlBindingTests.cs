/*
 * Builds one node by hand with a virtual device, an object and two state variables: a dB gain and
 * a byte mute. It binds a spinner and an on/off button to them through a MasterControlPanel. The
 * test checks that the controls show the device values, that clicks write back, and that a spinner
 * bump is clamped at the variable's range. The node collection is created, given to the control
 * link manager, and filled before the panel attaches controls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using SvObject = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.Controls
{
    public class ControlBindingTests
    {
        /// <summary>
        /// The value is set after Min and Max, and the variable is added to the object, so bound
        /// controls can find it by id.
        /// </summary>
        private static StateVariable AddSV(SvObject obj, ushort id, eSvValueTypes type, eSvUnits unit, object min, object max, object value)
        {
            var sv = new StateVariable(1, obj, null) { ID = id, DataType = type, UnitType = unit, Min = min, Max = max, AccessRights = 3 };
            sv.Value = value;
            obj.StateVariables.Add(sv);
            return sv;
        }

        /// <summary>
        /// Calls Control's non-public OnMouseDown and then OnMouseUp with the same arguments, which
        /// makes one full click at (x, y).
        /// </summary>
        private static void Press(Control c, int x, int y)
        {
            var args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { args });
        }

        [Fact]
        public void PanelSpinnerAndButtonShowTheirNodesVariablesAndWriteTheUsersChangeBack()
        {
            var node = new Node(0x12, true, null, false);
            var vd = new VirtualDevice(1, 0, node, null);
            node.VirtualDevices.Add(vd);
            var obj = new SvObject(2, 0x000103, vd);
            vd.Objects.Add(obj);
            StateVariable gain = AddSV(obj, 4, eSvValueTypes.F32, eSvUnits.DECIBEL, -20f, 10f, -6f);
            StateVariable mute = AddSV(obj, 5, eSvValueTypes.U8, eSvUnits.NONE, 0, 1, 0);
            // The control link manager is created on this collection before the node is added.
            // DestroyInstance in the finally block removes it again.
            var nodes = NodeCollectionManager.CreateInstance();
            ControlLinkManager.CreateInstance(nodes);
            nodes.Add(node);

            var spinner = new TeltaNexSpinner { Size = new Size(60, 20), Increment = 0.5,
                StateVariableItems = new[] { new StateVariableItem { ObjectAddrStr = "1.3", ParamID = 4 } } };
            var button = new TeltaNexOnOffButton { Size = new Size(40, 20),
                StateVariableItems = new[] { new StateVariableItem { ObjectAddrStr = "0.1.3", ParamID = 5 } } };
            try
            {
                using (var panel = new MasterControlPanel(new List<PanelNode> { new PanelNode(node) }))
                {
                    panel.Controls.Add(spinner);
                    panel.Controls.Add(button);
                    panel.AttachNodeSVsToControls();
                    using (var bmp = new Bitmap(60, 20)) spinner.DrawToBitmap(bmp, new Rectangle(0, 0, 60, 20));

                    Assert.Equal("-6 dB", spinner.DisplayText);
                    Assert.False(button.State);

                    // The spinner is 60 by 20, so (55, 2) hits the up arrow. With an increment of
                    // 0.5 the gain goes from -6 to -5.5.
                    Press(spinner, 55, 2);      // the up arrow
                    Press(button, 10, 10);      // toggles on
                    Assert.Equal(-5.5f, gain.Value);
                    Assert.Equal((byte)1, mute.Value);

                    gain.Value = 9.8f;           // from the device
                    mute.Value = 0;
                    Assert.Equal("9.8 dB", spinner.DisplayText);
                    Assert.False(button.State);

                    // 9.8 plus 0.5 would be 10.3, above the maximum of 10, so the written value is
                    // 10.
                    Press(spinner, 55, 2);      // a bump stops at the variable's maximum
                    Assert.Equal(10f, gain.Value);
                }
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
