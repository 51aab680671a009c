/*
 * Unit tests for the wireless device models. They cover how AKGRF handles a frequency outside its
 * band, how hover help text is attached to and removed from a control, and the object trees that
 * the device classes build around a shared Node, keyed by integer id. They also check the bit and
 * byte decoding of SR status words and RF preset buffers. Each test builds its own objects, so no
 * test depends on state left by another.
 */
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Storage;
using Xunit;

namespace Tests.Wireless
{
    public class WirelessModelTests
    {
        /// <summary>
        /// Exposes the protected OnMouseHover so a test can raise a hover without a real mouse or a
        /// shown window.
        /// </summary>
        private class HoverControl : System.Windows.Forms.Control
        {
            public void Hover() { OnMouseHover(System.EventArgs.Empty); }
        }

        [Fact]
        public void RFFrequencyOutsideTheBandFallsBackToItsLowerEnd()
        {
            var rf = new AKGRF { MinRFFreq = 470, MaxRFFreq = 790 };
            // 790 equals MaxRFFreq, so it is inside the band and kept as given.
            rf.RFFrequencyActual = 790;
            Assert.Equal(790, rf.RFFrequencyActual);
            // 800 exceeds MaxRFFreq, and the test expects the band's lower end, 470, rather than a
            // clamp to 790.
            rf.RFFrequencyActual = 800;
            Assert.Equal(470, rf.RFFrequencyActual);
        }

        [Fact]
        public void HelpTextShowsOnHoverUntilRemoved()
        {
            var label = new System.Windows.Forms.Label();
            var button = new HoverControl();
            using (var help = new VELROVELHelpText(label))
            {
                help.Attach(button, "Squelch");
                // Attaching the same control a second time is expected to replace its text, so the
                // hover shows the later string.
                help.Attach(button, "Squelch level in dBu");
                button.Hover();
                Assert.Equal("Squelch level in dBu", label.Text);
                help.Remove(button);
                // The label is cleared by hand, so an empty label after the next hover shows the
                // hover handler was really detached.
                label.Text = "";
                button.Hover();
                Assert.Equal("", label.Text);
            }
        }

        [Fact]
        public void Dsr700TreeReadsAndSetsStateVariablesByPropertyAndById()
        {
            var node = new Node(5, false, null, false);
            var vd = new VD_DSR700(node, 3);

            Assert.Equal("DSR700 Slot 3", vd.Name);
            // Ten objects at keys 0 to 9, with the general object first and the CH2 object last.
            Assert.Equal(10, vd.ObjectsDict.Count);
            Assert.Same(vd.Obj_DSR_General, vd.ObjectsDict[0]);
            Assert.Same(vd.Obj_DSR_CH2, vd.ObjectsDict[9]);
            Assert.Same(node, vd.Obj_DSR_Tx_CH1.Node);

            // Contrast is id 7 of the general object, range 0..100, default 50.
            var contrast = vd.Obj_DSR_General.SV_Contrast;
            Assert.Same(contrast, vd.Obj_DSR_General.SVsDict[7]);
            Assert.Same(contrast, vd.Obj_DSR_General.StateVariables[7]);
            Assert.Equal(50.0, contrast.UnitValue);
            contrast.UnitValue = 80;
            // The raw Value is read back as the byte 80, so for this variable the stored value
            // equals the unit value.
            Assert.Equal((byte)80, vd.Obj_DSR_General.StateVariables[7].Value);

            var name = vd.Obj_DSR_Tx_CH2.SV_Name_Tx_CH2;
            // Writing through SVsDict and reading through the named property show that both reach
            // the same instance.
            vd.Obj_DSR_Tx_CH2.SVsDict[8].Value = "Lead vocal";
            Assert.Equal("Lead vocal", name.Value);
            Assert.Equal(global::Foundation.eSvUnits.DECIBEL, vd.Obj_DSR_FX_CH2.SV_Limiter_Threshold_CH2.UnitType);

            vd.Dispose();
            // Dispose sets ObjectsDict to null, so code that can run after disposal must check for
            // null before indexing.
            Assert.Null(vd.ObjectsDict);
        }

        [Fact]
        public void OtherFamiliesBuildTheirObjectTrees()
        {
            var node = new Node(6, false, null, false);
            var hub = new VD_HUB4000Q(node);
            Assert.Equal(2, hub.ObjectsDict.Count);
            // Slot n of the hub sits at key n + 4.
            Assert.Same(hub.Obj_General.SV_Slot3, hub.Obj_General.SVsDict[7]);

            var sr = new VD_SR4000(node, 1);
            Assert.Equal(8, sr.ObjectsDict.Count);
            Assert.Same(sr.Obj_Tx, sr.ObjectsDict[5]);
            // The Tx object's address for slot 1 is pinned exactly.
            Assert.Equal(0x60000u, sr.Obj_Tx.Address);

            Assert.Equal(6, new VD_IVM4(node, 2).ObjectsDict.Count);
            Assert.Single(new VD_IDENT(node, 4).ObjectsDict);
            Assert.Single(new VD_UDD(node, 5).ObjectsDict);
            Assert.Equal(3, new VD_BrainGeneral(node, 1).ObjectsDict.Count);
            Assert.Single(new VD_BrainSlave(node, 2).ObjectsDict);
            Assert.Single(new VD_McFly(node).ObjectsDict);
        }

        [Fact]
        public void SrStatusWordAndRfPresetBytesDecode()
        {
            // The state variables are built on a standalone object that is given no node.
            var obj = new HodgeObject(null, 1, 0x10000, "SR RF");
            var status = new SV_SR_RF_Status(obj);
            // Bit 0 is RF mode and bit 1 is squelch mute, so 0x0003 sets both flags.
            status.UnitValue = 0x0003;
            Assert.True(status.Flag_RF_Mode);
            Assert.True(status.Flag_SquelchMute);
            // Clearing RF mode clears only bit 0, leaving 0x0003 as 0x0002.
            status.Flag_RF_Mode = false;
            Assert.Equal(0x0002, (ushort)status.UnitValue);

            var display = new SV_SR_StatusDisplay(obj);
            // AF clip text maps to bit 0 and low battery text to bit 1, so together they give
            // 0x0003.
            display.Flag_AF_Clip_Text = true;
            display.Flag_LowBat_Text = true;
            Assert.Equal(0x0003, (ushort)display.UnitValue);

            var preset = new SV_RF_Preset_CH1(obj);
            // The first two bytes form the group high byte first (0x01, 0x02 gives 0x0102), and
            // the third byte is the channel.
            preset.Value = new byte[] { 0x01, 0x02, 0x07 };
            Assert.Equal(0x0102, preset.SubData_DSR_RF_Group);
            Assert.Equal(7, preset.SubData_DSR_RF_Channel);

            var info = new SV_SR_RF_PresetInfo(obj);
            // The three bytes map in order to preset block, group and channel.
            info.Value = new byte[] { 2, 4, 9 };
            Assert.Equal(2, info.SubData_RF_PresetBlock);
            Assert.Equal(4, info.SubData_RF_Group);
            Assert.Equal(9, info.SubData_RF_Channel);
            // A short buffer is reported and leaves the last decoded values.
            info.Value = new byte[] { 1 };
            Assert.Equal(4, info.SubData_RF_Group);
        }
    }
}
