// Class:   BraveRia

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;

using Foundation;

using Raize.CodeSiteLogging;

using TELTANEX.VALRIBEX.Graphs;
using Microsoft.Win32;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using ControlPanels;

using Object = TELTANEX.VALRIBEX.Storage.Object;
using ChannelVisibility = EQGraphControl.ChannelVisibility;

namespace CyriTix
{
    public partial class BraveRia
    {
        /// <summary>Named registry key containing CrownAdvanced settings</summary>
        public const string CrownRegistryKeyName = "SOFTWARE\\TalvitraPro\\Crown";

        /// <summary>
        /// Backing store for the SpeakerTuningProtectionChangeEvent property. The property's setter
        /// replaces the whole delegate, so a plain assignment through it drops every handler
        /// attached before.
        /// </summary>
        private static event SpeakerTuningProtectionChangeHandler _SpeakerTuningProtectionChangeEvent = null;
        public static ushort ProtectedFlag = 0x8000;

        public static string Copyright2005 = "Copyright © 2005-2013 Talvitra Professional, Inc.";
        public static string Copyright2013 = "Copyright © 2013 Talvitra Professional, Inc.";
        public static string Copyright = "Copyright © 2014 Talvitra Professional, Inc.";

        /// <summary>
        /// Set once by the static constructor. FixupFloatString skips its separator rewriting when
        /// this is true.
        /// </summary>
        private static bool isUserCultureUS;

        /// <summary>
        /// Runs once, before any static member of the class is first used. The culture flag and the
        /// developer-only flag are therefore fixed for the life of the process, and a later culture
        /// or registry change is not picked up.
        /// </summary>
        static BraveRia()
        {
            // Exact ordinal match on the culture name, so only the name "en-US" sets the flag.
            // Names such as "en-GB", or a name with different casing, leave it false.
            isUserCultureUS = string.CompareOrdinal(TeltaNexCulture.UserCulture.Name, "en-US") == 0;
            // Setup access to developer only state variables
            EnableDevOnlySVs = CheckEnableDevOnlySVs();
        }

        /// <summary>Detect whether a file is a device file</summary>
        /// <param name="fileName">Path to check</param>
        /// <returns>true if it is a valid device file</returns>
        public static bool IsDeviceFile(string fileName)
        {
            // Read just the beginning of the file assuming it's a valid XML file.
            // We're just looking for the opening element: "<Device..."
            byte[] buffer = new byte[7];   // length of string "<Device"

            // Only a raw byte prefix is compared. A file that starts with a byte-order mark, an
            // XML declaration or whitespace before its root element returns false. Any file whose
            // first seven characters are "<Device", such as one with a root named DeviceList,
            // returns true. A file shorter than seven bytes leaves trailing zero bytes in the
            // buffer and so never matches.
            FileStream fs = File.OpenRead(fileName);

            // Start reading in the file
            fs.Read(buffer, 0, 7);
            fs.Close();

            // See if it's a device file
            return Encoding.ASCII.GetString(buffer) == "<Device";
        }

        /// <summary>
        ///  When true, enables the ability to access and change the developer only state variables
        /// </summary>
        public static bool EnableDevOnlySVs { get; private set; }

        // Helper handles any errors when reading from the registry
        private static bool CheckEnableDevOnlySVs()
        {
            // Defaults to false, so a missing key or value leaves developer-only state variables
            // disabled.
            bool enableDevOnlySVs = false;

            // Opened read-only under the current user's hive, so the setting applies per Windows
            // user.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(CrownRegistryKeyName, false);
            if (regKey != null)
            {
                // The stored value is unboxed straight to int, so it has to be a DWORD. Only
                // exactly 1 enables the flag; 0, 2 or an absent value (default 0) leave it off.
                enableDevOnlySVs = (int)regKey.GetValue("EnableDevOnlySVs", 0) == 1;
                regKey.Close();
            }

            return enableDevOnlySVs;
        }

        /// <summary>
        /// Exposes the static delegate directly. Reading it gives the current invocation list and
        /// setting it replaces that list, so subscribers should combine with += on the property
        /// rather than assign.
        /// </summary>
        public static SpeakerTuningProtectionChangeHandler SpeakerTuningProtectionChangeEvent
        {
            get { return _SpeakerTuningProtectionChangeEvent; }
            set { _SpeakerTuningProtectionChangeEvent = value; }
        }

        /// <summary>
        /// Applies one visibility to each control in the array. Unlike SetControlVisible, there is
        /// no null check per entry.
        /// </summary>
        public static void MakeControlsVisible(Control[] ctrls, bool visible)
        {
            foreach (Control ctrl in ctrls)
            {
                ctrl.Visible = visible;
            }
        }

        /// <summary>
        /// Whatever FindControl returns for the name under baseControl is passed on; a null result
        /// is ignored by the overload below.
        /// </summary>
        public static void SetControlVisible(string ctrlName, Control baseControl, bool visible)
        {
            SetControlVisible(FormSizeForDPI.FindControl(ctrlName, baseControl), visible);
        }

        public static void SetControlVisible(Control ctrl, bool visible)
        {
            if (ctrl != null)
                ctrl.Visible = visible;
        }

        /// <summary>
        /// Integer division centres the control within rect. For example, rect.Left 10, rect.Width
        /// 200 and a control 50 wide give Left = 10 + 150 / 2 = 85. An odd difference rounds toward
        /// zero, and a control wider than rect ends up with Left less than rect.Left.
        /// </summary>
        public static void CenterControlHorizontally(Rectangle rect, Control ctrl)
        {
            ctrl.Left = rect.Left + (rect.Width - ctrl.Width) / 2;
        }

        public static void SetControlText(string ctrlName, Control baseControl, string text)
        {
            SetControlText(FormSizeForDPI.FindControl(ctrlName, baseControl), text);
        }

        public static void SetControlText(Control ctrl, string text)
        {
            if (ctrl != null)
                ctrl.Text = text;
        }

        /// <summary>
        /// Only Top changes, so the controls keep their horizontal positions and line up on one
        /// row.
        /// </summary>
        public static void SetControlsTop(Control[] ctrls, int top)
        {
            foreach (Control ctrl in ctrls)
                ctrl.Top = top;
        }



        public static Point GetControlLocation(string ctrlName, Control baseControl)
        {
            return GetControlLocation(FormSizeForDPI.FindControl(ctrlName, baseControl));
        }

        /// <summary>
        /// A null control yields a Point at (0,0), which callers cannot tell apart from a real
        /// control sitting at the origin.
        /// </summary>
        public static Point GetControlLocation(Control ctrl)
        {
            if (ctrl == null) return new Point();
            return ctrl.Location;
        }


        public static void SetControlLocation(string ctrlName, Control baseControl, Point location)
        {
            SetControlLocation(FormSizeForDPI.FindControl(ctrlName, baseControl), location);
        }

        public static void SetControlLocation(Control ctrl, Point location)
        {
            if (ctrl != null)
                ctrl.Location = location;
        }


        public static void SetControlLeft(string ctrlName, Control baseControl, int left)
        {
            SetControlLeft(FormSizeForDPI.FindControl(ctrlName, baseControl), left);
        }

        public static void SetControlLeft(Control ctrl, int left)
        {
            if (ctrl != null)
                ctrl.Left = left;
        }

        /// <summary>
        /// Depth-first walk over the whole control tree. Every TeltaNexSlider found at any depth
        /// gets ExtendedSensitivity set to OnlyHotSpot; other controls are only traversed.
        /// </summary>
        public static void ExtendFaderSensitivity(Control c)
        {
            if (c is TeltaNexSlider)
            {
                (c as TeltaNexSlider).ExtendedSensitivity = FaderHotSpot.OnlyHotSpot;
            }

            foreach (Control ct in c.Controls)
            {
                ExtendFaderSensitivity(ct);
            }
        }

        /// <summary>
        /// Finds the first preset, in collection order, whose every item still matches the live
        /// state variable value, and records its name as LastStoredPresetName. The local named
        /// equal actually flags a mismatch. An item continues only when its node, object, SV and
        /// value text all resolve and agree; any missing piece or differing value sets the flag and
        /// abandons that preset. A preset with no items counts as matching, and if no preset
        /// matches, the stored name is left as it was.
        /// </summary>
        public static void UpdateLastStoredPresetName(PresetCollection panelPresets)
        {
            foreach (PanelPreset panelPreset in panelPresets)
            {
                bool equal = false;
                foreach (PanelPreset.PresetItem presetitem in panelPreset)
                {

                    // Each item's node is looked up afresh through NodeCollectionManager, so a
                    // node absent from the manager makes its preset fail to match.
                    CrownBaseNode node = NodeCollectionManager.Instance.GetNodeByAddress(presetitem.Address.node) as CrownBaseNode;

                    if (node != null)
                    {

                        CrownBaseObj obj = node.FindObjectByAddressLegacy(presetitem.Address) as CrownBaseObj;

                        if (obj != null)
                        {
                            if (obj.ContainsSVID(presetitem.SVID))
                            {
                                CrownBaseSV sv = obj.StateVariables[presetitem.SVID] as CrownBaseSV;

                                if (sv != null)
                                {
                                    // Values are compared by their ToString text. Two values of
                                    // different types or formatting differ here even when
                                    // numerically equal.
                                    if (string.Equals(sv.Value.ToString(), presetitem.Value.ToString()))
                                    {
                                        continue;
                                    }

                                }

                            }

                        }

                    }
                    equal = true;
                    break;
                }
                if (!equal)
                {
                    // Returning here stops at the first matching preset, so a later preset with
                    // identical values never wins.
                    panelPresets.LastStoredPresetName = panelPreset.ToString();
                    return;
                }

            }
        }

        /// <summary>
        /// Rewrites addressing attributes throughout an XML panel description, recursing into every
        /// child element with the same arguments. The node address comes from formId. When formId
        /// is null or its node is 0 and a classID is given, it comes from the first node of that
        /// class in the system, and stays 0 if none exists. NodeClassID, PanelId, NodeID and
        /// AddressNode are overwritten outright, while object addresses are remapped per channel.
        /// </summary>
        public static void UpdatePanelAddress(XElement element, ushort classID = 0, FormId formId = null, byte channel = 1)
        {
            ushort nodeAddress = formId != null ? formId.node : (ushort)0;

            // If we don't have a node address, but have a class ID, look it up...
            if (nodeAddress == 0 && classID != 0)
            {
                //Find node address from current nodes in the system
                List<Node> nodes = NodeCollectionManager.Instance.GetNodesByClassID(classID);
                // With several nodes of the class, the first one the manager returns wins.
                if (nodes.Count > 0)
                    nodeAddress = nodes.First().Address;
            }

            // May be null when the address is 0 or unknown. Only the channel-0 remap consults it,
            // and there null means keep the original address.
            Node node = NodeCollectionManager.Instance.GetNodeByAddress(nodeAddress);

            byte objClassID, objChannel, vdIndex;
            // Splits the form's object address into its three bytes once for all attributes; a
            // null formId gives three zeros.
            SplitObjectAddress(formId != null ? formId.obj : 0, out objClassID, out objChannel, out vdIndex);

            // An element named FormId gets its text replaced by formId's string form, which is
            // empty when formId is null.
            if (element.Name == "FormId")
            {
                element.Value = string.Format("{0}", formId);
            }

            foreach (XAttribute attribute in element.Attributes())
            {
                switch (attribute.Name.ToString())
                {
                    case "NodeClassID":
                        // classID is written even when it is 0, so a call without a class ID
                        // writes "0" here.
                        attribute.Value = string.Format("{0}", classID);
                        break;
                    case "PanelId":
                        attribute.Value = string.Format("{0}", formId);
                        break;
                    case "AddressNode":
                    case "NodeID":
                        attribute.Value = string.Format("{0}", nodeAddress);
                        break;
                    case "ObjID":
                    case "AddressObject":
                        // The attribute must hold a decimal unsigned integer; Convert.ToUInt32
                        // throws on anything else.
                        uint objAddress = Convert.ToUInt32(attribute.Value);
                        byte cid, ch, vd;
                        SplitObjectAddress(objAddress, out cid, out ch, out vd);

                        if (channel == 0)
                        {
                            // If we want to control both channels, we want to make sure the channel of the object is now 0
                            // We'll also need to check both channels to see what is being controlled.
                            // It could be a channelized meter on the mono or a single SV on a non-channelized meter on the stereo - always use the one with 0 at the end
                            // If there is a mono object with the same class ID and a stereo object, we will find the wrong one first

                            // Only objects whose channel and last byte match the form's address are remapped
                            if ((ch != objChannel) || (vd != vdIndex))
                            {
                                // This break leaves the switch without writing, so objects on
                                // another channel or last byte keep their address.
                                break;
                            }
                            // Because ch and vd already equal the form's bytes, only the first
                            // byte changes. For example, ObjID 590080 (9,1,0) on a form whose
                            // object is (5,1,0) becomes 327936 (5,1,0), provided the node has an
                            // object there.
                            objAddress = MakeObjectAddress(objClassID, objChannel, vdIndex);
                            // If that address doesn't exist, the above will be wrong, so we'll retain the original address
                            if (node == null || node.FindObjectByAddress(new IQNetAddress(nodeAddress, objAddress)) == null) break;
                        }
                        else
                        {
                            // Otherwise the last byte is replaced by the requested channel. For
                            // example, channel 2 and ObjID 328449 (5,3,1) give 328450 (5,3,2). An
                            // address whose last byte is 0 is left exactly as it was.
                            if (vd == 0)
                            {
                                // Objects that have 0 as the last byte should not have the channel changed
                                break;
                            }

                            // Otherwise, we want to control the object in the channel specified
                            objAddress = MakeObjectAddress(cid, ch, channel);
                        }

                        // Reached only when a remap was accepted; the new address is written back
                        // in decimal.
                        attribute.Value = string.Format("{0}", objAddress);
                        break;
                    case "ObjectClassID":
                        // The element must carry an ObjID attribute. Without one, Attribute
                        // returns null and reading its Value throws a NullReferenceException.
                        byte oCid, oCh, oVd;
                        // This reads the element's ObjID attribute as it stands at this point, so
                        // the result depends on whether ObjID came before or after this attribute
                        // in the loop. The address is panel.class.channel, so the class is the middle byte.
                        SplitObjectAddress(Convert.ToUInt32(element.Attribute("ObjID").Value), out oCid, out oCh, out oVd);
                        // For example, ObjID 328449 splits into 5, 3 and 1, so this writes 3.
                        attribute.Value = string.Format("{0}", oCh);
                        break;
                }
            }

            // Leaf elements end the recursion; otherwise every child element is processed with the
            // same classID, formId and channel.
            if (!element.HasElements)
                return;

            foreach (XElement el in element.Elements())
            {
                UpdatePanelAddress(el, classID, formId, channel);
            }
        }

        /// <summary>
        /// Loads an embedded XML panel resource, rewrites its addresses and returns it as UTF-8
        /// bytes for GetNewPanelFromStream. Class 228 hands the rewrite to the addressed object's
        /// own UpdatePanelAddress instead of the static one here.
        /// </summary>
        public static byte[] GetPanelXML(Assembly assembly, string resourceName, ushort classID = 0, FormId formId = null, byte channel = 1)
        {
            // GetManifestResourceStream returns null for an unknown resource name, and loading
            // then fails with an exception.
            XElement el = XElement.Load(assembly.GetManifestResourceStream(resourceName));

            if (classID == 228)
            {
                ushort nodeAddress = formId != null ? formId.node : (ushort)0;

                // If we don't have a node address, but have a class ID, look it up...
                if (nodeAddress == 0 && classID != 0)
                {
                    //Find node address from current nodes in the system
                    List<Node> nodes = NodeCollectionManager.Instance.GetNodesByClassID(classID);
                    if (nodes.Count > 0)
                        nodeAddress = nodes.First().Address;
                }

                // This path needs a non-null formId and a node at the resolved address that is a
                // CrownBaseNode. A null formId, or a node that is absent or of another type, ends
                // in a NullReferenceException.
                CrownBaseObj obj = ((NodeCollectionManager.Instance.GetNodeByAddress(nodeAddress) as CrownBaseNode).VirtualDevices[formId.vd].Objects[formId.Obj] as CrownBaseObj);
                obj.UpdatePanelAddress(el, classID, formId, channel);
            }
            else
            {
                UpdatePanelAddress(el, classID, formId, channel);
            }

            UTF8Encoding encoding = new UTF8Encoding();
            // XElement.ToString writes no XML declaration, and GetBytes adds no byte-order mark,
            // so the bytes start directly with the root element.
            return encoding.GetBytes(el.ToString());
        }

        /// <summary>
        /// Scans the stream from its start for the first Panel element and deserializes it into
        /// panel. ImageLibrarian elements met before it are merged into the shared ImageLibrarian
        /// instance while Integrating is set. The scan also stops at the end tag of a Venue
        /// element. Any exception is logged and swallowed, so callers get no error and panel may be
        /// left partly filled.
        /// </summary>
        public static void GetNewPanelFromStream<T>(ref T panel, Stream stream) where T : TeltaNexFormBase
        {
            // Load Panel here
            stream.Seek(0, SeekOrigin.Begin);
            XmlTextReader XTreader = new XmlTextReader(stream);
            // Whitespace nodes are skipped, so the FromXml readers meet only markup and text.
            XTreader.WhitespaceHandling = WhitespaceHandling.None;
            using (XmlTextReader readerNew = XTreader)
            {
                try
                {
                    while (readerNew.Read())
                    {
                        switch (readerNew.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (readerNew.Name)
                                {
                                    case "ImageLibrarian":
                                        ImageLibrarian.Instance.Integrating = true;
                                        ImageLibrarian.Instance.FromXml(readerNew);
                                        break;
                                    case "Panel":
                                        // When the serialization and venue cultures differ, the
                                        // serialization culture is pushed for the duration of
                                        // FromXml. Numbers in the XML then parse with the culture
                                        // they were written in, and the pop restores the venue
                                        // culture.
                                        if (!TeltaNexCulture.SerializationCulture.Equals(TeltaNexCulture.VenueCulture))
                                        {
                                            TeltaNexCulture.PushVenueCulture(TeltaNexCulture.SerializationCulture);
                                            panel.FromXml(readerNew);
                                            TeltaNexCulture.PopVenueCulture();
                                        }
                                        else
                                        {
                                            panel.FromXml(readerNew);
                                        }
                                        // Returning from inside the try still runs the finally
                                        // block, so Integrating is reset however the loop ends.
                                        return;
                                    default:
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // A Venue end tag before any Panel means the stream holds no
                                // panel; panel is left untouched.
                                if (readerNew.Name == "Venue")
                                {
                                    return;
                                }
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    EventLog.TeltaNexLog.Log(e);
                }
                finally
                {
                    readerNew.Close();
                    // Clearing the flag here keeps the shared ImageLibrarian from staying in
                    // integrating mode after a failed load.
                    ImageLibrarian.Instance.Integrating = false;
                }
            }
        }

        /// <summary>
        /// Builds a basic/advanced custom panel into an existing panel object. It sets the panel's
        /// id and flags, loads the rewritten XML from the resource, and wires the expand and
        /// collapse buttons to a mode switch. It then registers the panel with CustomPanelModel
        /// under its FormId string. A null panel makes the whole call a no-op.
        /// </summary>
        public static void LoadCustomPanel<T>(ref T panel, Assembly assembly, string resource, ushort classID, FormId formId, byte channel = 1, FormTypes formType = FormTypes.Basic) where T : CustomControlPanel
        {
            if (panel == null)
            {
                return;
            }
            panel.FormId = formId;
            panel.AutoSize = true;
            panel.IsUneditablePanel = true;
            // The resource's addresses are rewritten for classID, formId and channel before the
            // panel is read from the bytes. Load errors are only logged, so the control lookups
            // below may find nothing.
            using (MemoryStream cpMemoryStream = new MemoryStream(GetPanelXML(assembly, resource, classID, formId, channel)))
            {
                GetNewPanelFromStream(ref panel, cpMemoryStream);

                // Each lookup yields null for a missing control, or for one of another type
                // because of the as cast. The mode handler checks every reference before using it.
                TeltaNexPanel pnlBackground = FormSizeForDPI.FindControl("pnlBackground", panel) as TeltaNexPanel;
                TeltaNexPanel pnlBasic = FormSizeForDPI.FindControl("pnlBasic", panel) as TeltaNexPanel;
                TeltaNexAnnotation lblAdvancedSettings = FormSizeForDPI.FindControl("lblAdvancedSettings", panel) as TeltaNexAnnotation;
                TeltaNexButton btnExpand = FormSizeForDPI.FindControl("btnExpand", panel) as TeltaNexButton;
                TeltaNexPanel pnlAdvanced = FormSizeForDPI.FindControl("pnlAdvanced", panel) as TeltaNexPanel;
                TeltaNexAnnotation lblBasicSettings = FormSizeForDPI.FindControl("lblBasicSettings", panel) as TeltaNexAnnotation;
                TeltaNexButton btnCollapse = FormSizeForDPI.FindControl("btnCollapse", panel) as TeltaNexButton;

                // modeHandler(true) shows the basic layout: the expand button and its label become
                // visible, while the collapse button, its label and the advanced panel are hidden.
                // The toggled buttons and labels are marked VenueOnly for custom conversion. The
                // advanced panel is marked None only while it is showing.
                Action<bool> modeHandler = basic =>
                {
                    if (btnExpand != null)
                    {
                        btnExpand.ConvertToCustomAction = ControlConvertCustom.VenueOnly;
                        btnExpand.Visible = basic;
                    }
                    if (lblAdvancedSettings != null)
                    {
                        lblAdvancedSettings.ConvertToCustomAction = ControlConvertCustom.VenueOnly;
                        lblAdvancedSettings.Visible = basic;
                    }
                    if (btnCollapse != null)
                    {
                        btnCollapse.ConvertToCustomAction = ControlConvertCustom.VenueOnly;
                        btnCollapse.Visible = !basic;
                    }
                    if (lblBasicSettings != null)
                    {
                        lblBasicSettings.ConvertToCustomAction = ControlConvertCustom.VenueOnly;
                        lblBasicSettings.Visible = !basic;
                    }
                    if (pnlBackground != null)
                    {
                        if (pnlBasic != null && pnlAdvanced != null)
                        {
                            pnlAdvanced.Visible = !basic;
                            pnlAdvanced.ConvertToCustomAction = pnlAdvanced.Visible ? ControlConvertCustom.None : ControlConvertCustom.VenueOnly;
                            // The background uses the basic panel's left and top offsets as a
                            // margin on the far side. With pnlBasic at Left 8, Top 8, Right 408,
                            // Bottom 308, the basic size is 416 x 316; with pnlAdvanced ending at
                            // Right 808, Bottom 608, the advanced size is 816 x 616.
                            pnlBackground.Size = basic ?
                                new Size(pnlBasic.Right + pnlBasic.Left, pnlBasic.Bottom + pnlBasic.Top) :
                                new Size(pnlAdvanced.Right + pnlBasic.Left, pnlAdvanced.Bottom + pnlBasic.Top);
                        }
                        // The owning form's FormType follows the mode, but only when the
                        // background panel sits directly on a TeltaNexFormBase.
                        if (pnlBackground.Parent as TeltaNexFormBase != null)
                        {
                            (pnlBackground.Parent as TeltaNexFormBase).FormType = basic ? FormTypes.Basic : FormTypes.Advanced;
                        }
                    }
                };

                // Any form type other than Advanced opens in basic mode.
                modeHandler((formType != FormTypes.Advanced));

                if (btnExpand != null)
                {
                    btnExpand.OverrideAlert = true;
                    // The expand button is visible only in basic mode, so a click passes false and
                    // switches to advanced.
                    btnExpand.Click += (s, e) => modeHandler(!btnExpand.Visible);
                }

                if (btnCollapse != null)
                {
                    btnCollapse.OverrideAlert = true;
                    // The collapse button is visible only in advanced mode, so a click passes true
                    // and returns to basic.
                    btnCollapse.Click += (s, e) => modeHandler(btnCollapse.Visible);
                }

                // Registration calls ToString on panel.FormId, so the panel must still have a
                // FormId after loading.
                ControlPanels.CustomPanelModel.Instance.AddPanel(panel.FormId.ToString(), panel, true);
            }
        }

        /// <summary>
        /// Loads a panel resource into panel with the default channel 1. Because of
        /// Assembly.GetCallingAssembly, the resource must live in the assembly of the method
        /// calling this one, not in this assembly. A given formId is applied after loading, so it
        /// overrides any FormId read from the XML.
        /// </summary>
        public static void CreatePanelFromXML<T>(ref T panel, string panelName, ushort classID = 0, FormId formId = null) where T : TeltaNexFormBase
        {
            byte[] panelXmlBytes = GetPanelXML(Assembly.GetCallingAssembly(), panelName, classID, formId);
            if (panelXmlBytes == null) return;
            using (MemoryStream cpMemoryStream = new MemoryStream(panelXmlBytes))
            {
                GetNewPanelFromStream(ref panel, cpMemoryStream);
            }
            if (formId != null)
            {
                panel.FormId = formId;
            }
        }

        /// <summary>
        /// Post-order walk: children are handled before their parent, so each child is compared
        /// with its parent's original colour before the parent itself may turn Transparent. A
        /// control whose BackColor equals its parent's becomes Transparent. Tab controls, tab pages
        /// and controls placed directly on a TeltaNexFormBase are excluded.
        /// </summary>
        public static void UpdateCustomPanelTransparency(Control control)
        {
            if (control == null) return;

            foreach (Control ctrl in control.Controls)
            {
                UpdateCustomPanelTransparency(ctrl);
            }

            Control parent = control.Parent;
            if (parent != null && !(parent is TeltaNexFormBase) && !(control is TeltaNexTabControl2) && !(control is TeltaNexTabPage2) && control.BackColor.Equals(parent.BackColor))
            {
                control.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Returns the cursor that was showing, for the caller to hand back to ReturnCursor when
        /// loading ends.
        /// </summary>
        public static Cursor SetLoadCursor()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.AppStarting;
            return oldCursor;
        }

        /// <summary>
        /// Same pattern as SetLoadCursor but with the wait cursor; pair each call with
        /// ReturnCursor.
        /// </summary>
        public static Cursor SetWaitCursor()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            return oldCursor;
        }

        public static void ReturnCursor(Cursor oldCursor)
        {
            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Applies the wizard preset to each attack/release pair by index, using the attack item's
        /// object for both SV IDs. Nothing happens when the two arrays differ in length.
        /// </summary>
        public static void CompressorWizardClick(Button btn, StateVariableItem[] attackSVs, StateVariableItem[] releaseSVs)
        {
            //update  SV;
            if (attackSVs.Length == releaseSVs.Length)
            {
                for (int i = 0; i < attackSVs.Length; i++)
                {
                    CompressorWizardClick(btn, attackSVs[i].OBJ, attackSVs[i].svID, releaseSVs[i].svID);
                }
            }
        }

        /// <summary>
        /// Panel nodes whose GetNode returns null are skipped; each remaining node's NodeManager
        /// object receives the values.
        /// </summary>
        public static void CompressorWizardClick(Button btn, List<PanelNode> nodeList, ushort attackSVID, ushort releaseSVID)
        {
            foreach (Node node in nodeList.Select(panelNode => panelNode.GetNode()).Where(node => node != null))
            {
                CompressorWizardClick(btn, node, attackSVID, releaseSVID);
            }
        }

        public static void CompressorWizardClick(Button btn, Node node, ushort attackSVID, ushort releaseSVID)
        {
            CompressorWizardClick(btn, node.NodeManager, attackSVID, releaseSVID);
        }

        public static void CompressorWizardClick(Button btn, Object obj, ushort attackSVID, ushort releaseSVID)
        {
            // Holding Ctrl while clicking does nothing. The button's Tag picks the preset: 1 gives
            // attack .1 and release .6, 2 gives .05 and .3, 3 gives .025 and .2. A null Tag
            // converts to 0 and, like any other value, changes nothing. Values go through
            // UpdateSVIDValue, so read-only SVs are left alone.
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                int tag = Convert.ToInt32(btn.Tag);
                switch (tag)
                {
                    case 1:
                        UpdateSVIDValue(obj, attackSVID, .1);
                        UpdateSVIDValue(obj, releaseSVID, .6);
                        break;
                    case 2:
                        UpdateSVIDValue(obj, attackSVID, .05);
                        UpdateSVIDValue(obj, releaseSVID, .3);
                        break;
                    case 3:
                        UpdateSVIDValue(obj, attackSVID, .025);
                        UpdateSVIDValue(obj, releaseSVID, .2);
                        break;
                }
            }
        }

        /// <summary>
        /// The timer acts as a lock-out: while it runs a click does nothing, and the button stays
        /// disabled until SACTimerTick re-enables it. The button's back colour doubles as the
        /// toggle state. Gray switches to yellow and all channels; any other colour switches to
        /// gray and the selected channel only.
        /// </summary>
        public static void ShowAllChannelsClick(ref Button btn, ref TeltaNexEQGraph graph, ref Timer timer)
        {
            //if the timer exists. launch it.
            if (!timer.Enabled)
            {
                timer.Enabled = true;
                btn.Enabled = false;
                if (btn.BackColor == Color.Gray)
                {
                    btn.BackColor = Color.Yellow;
                    btn.ForeColor = System.Drawing.Color.Black;
                    btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 255, 120);
                    graph.ChannelVisibility = ChannelVisibility.AllChannels;
                }
                else
                {
                    btn.BackColor = Color.Gray;
                    btn.ForeColor = System.Drawing.Color.White;
                    btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(139, 139, 139);
                    graph.ChannelVisibility = ChannelVisibility.SelectedChannel;
                }
            }
        }

        /// <summary>
        /// Ends the lock-out started by ShowAllChannelsClick, re-enables the button and disposes
        /// the timer it was given.
        /// </summary>
        public static void SACTimerTick(ref Button btn, ref Timer timer)
        {
            timer.Enabled = false;
            btn.Enabled = true;
            timer.Dispose();
        }

        /// <summary>
        /// For example, "Output 1" and "output1" compare equal. The \s pattern removes spaces, tabs
        /// and line breaks anywhere in both strings, then an ordinal case-insensitive compare runs.
        /// </summary>
        public static bool StringCompareIgnoreWhitespace(string string1, string string2)
        {
            string no_whitespace1 = Regex.Replace(string1, @"\s", string.Empty);
            string no_whitespace2 = Regex.Replace(string2, @"\s", string.Empty);

            return string.Equals(no_whitespace1, no_whitespace2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds a key from the parent object's address shifted left eight bits, with the SV ID in
        /// the low bits. For example, object address 328449 and ID 3 give 84082947. Node addresses
        /// are not part of the key, so SVs on different nodes with the same object address and ID
        /// match.
        /// </summary>
        public static bool SVKeysMatch(StateVariable sv1, StateVariable sv2)
        {
            ulong key1 = (ulong)((Object)sv1.Parent).IQAddress.Obj << 8 | ((ulong)sv1.ID);
            ulong key2 = (ulong)((Object)sv2.Parent).IQAddress.Obj << 8 | ((ulong)sv2.ID);

            return key1 == key2;
        }

        public static void SetSVIDValueToDefault(Object obj, int svid)
        {
            obj.StateVariables[(ushort)svid].SetToDefault();
        }

        public static void CheckAndSetSVIDValue(Object obj, ushort svid, double value)
        {
            CheckAndSetSVValue(obj.StateVariables[svid], value);
        }

        /// <summary>
        /// Writes and notifies only when the unit value differs by exact double comparison, so an
        /// unchanged value fires nothing. Unlike UpdateSVValue, this does not check IsWriteable.
        /// </summary>
        public static void CheckAndSetSVValue(StateVariable sv, double value)
        {
            if (sv.UnitValue != value)
            {
                sv.UnitValue = value;
                sv.FireChangeNotification(null, eSvChangeType.SilentRefresh);
            }
        }

        /// <summary>
        /// Targets the node's NodeManager object rather than any channel object.
        /// </summary>
        public static void UpdateSVIDValue(Node node, int svid, double value)
        {
            UpdateSVValue(node.NodeManager.StateVariables[(ushort)svid], value);
        }

        public static void UpdateSVIDValue(Object obj, int svid, double value)
        {
            UpdateSVValue(obj.StateVariables[(ushort)svid], value);
        }

        /// <summary>
        /// A null or read-only SV is ignored silently. Otherwise the value is written and a
        /// SilentRefresh notification fires, even when the value did not change.
        /// </summary>
        public static void UpdateSVValue(StateVariable sv, double value)
        {
            if (sv != null && sv.IsWriteable)
            {
                sv.UnitValue = value;
                sv.FireChangeNotification(null, eSvChangeType.SilentRefresh);
            }
        }

        /// <summary>
        /// Paste is refused as soon as the clipboard holds data without the "ObjectClipboardObject"
        /// format; an empty clipboard passes on to the node test. A null node with classID 0 allows
        /// paste. Otherwise only a CrownBaseNode decides, via CanPasteBetween with the clipboard
        /// format, and any other node type refuses.
        /// </summary>
        public static bool AllowPaste(Node node, ushort classID)
        {
            CodeSiteProxy.Assert(node != null, "NODE IS NULL");

            IDataObject ido = Clipboard.GetDataObject();
            if (ido != null)
            {
                if (!ido.GetDataPresent("ObjectClipboardObject"))
                    return false;
            }

            if (node == null && classID == 0)
            {
                return true;
            }

            CrownBaseNode crownBaseNode = node as CrownBaseNode;

            return (crownBaseNode != null) ? crownBaseNode.CanPasteBetween(Object.GetClipboardFormat(), classID) : false;
        }

        /// <summary>
        /// Limits the value between two state variables with valid values;
        /// Valid values are: greater than minSV and less than maxSV;
        /// </summary>
        public static object HandleLimitValueTransformEvent(object value, StateVariable sv, ushort minSVID, ushort maxSVID)
        {
            // Rejects a change that would make the min SV reach or pass the max, or the max reach
            // or fall below the min, by returning the SV's current value. For example, with min
            // 100 and max 1000, a new min of 1000 or 1200 keeps 100, while 999 passes. Other SVs,
            // and SVs whose parent is not a CrownBaseObj, pass the value through.
            CrownBaseObj obj = sv.Parent as CrownBaseObj;

            if (obj != null)
            {
                // Comparisons convert both sides to float, so values that differ only beyond float
                // precision compare as equal.
                float floatVal = Convert.ToSingle(value);

                if (sv.ID == minSVID)
                {
                    object maxVal = obj.StateVariables[maxSVID].Value;
                    float maxFloatVal = Convert.ToSingle(maxVal);

                    if (floatVal >= maxFloatVal)
                        return sv.Value;
                }
                else if (sv.ID == maxSVID)
                {
                    object minVal = obj.StateVariables[minSVID].Value;
                    float minFloatVal = Convert.ToSingle(minVal);

                    if (floatVal <= minFloatVal)
                        return sv.Value;
                }
            }

            return value;
        }

        /// <summary>
        /// Limits the value between two state variables with valid values;
        /// If the value is greater than than the max sv value, the value will be set to the max sv value;
        /// If the value is less than than the min sv value, the value will be set to the min sv value;
        /// </summary>
        public static object HandleLimitValueTransformEvent(object value, StateVariable sv, ushort valSVID, ushort minSVID, ushort maxSVID)
        {
            // Min and max guard each other as in the overload above; any other SV is clamped by
            // returning the bound's own value object. For example, with min 20 and max 200, 250
            // returns the max value, 20 returns the min value and 150 passes. Bounds are
            // inclusive, so a value equal to a bound is replaced by that bound's object, whose
            // type may differ from the incoming value's.
            CrownBaseObj obj = sv.Parent as CrownBaseObj;

            if (obj != null)
            {
                object maxVal = obj.StateVariables[maxSVID].Value;
                object minVal = obj.StateVariables[minSVID].Value;

                float maxFloatVal = Convert.ToSingle(maxVal);
                float minFloatVal = Convert.ToSingle(minVal);

                float floatVal = Convert.ToSingle(value);

                if (sv.ID == minSVID)
                {
                    if (floatVal >= maxFloatVal)
                        return sv.Value;
                }
                else if (sv.ID == maxSVID)
                {
                    if (floatVal <= minFloatVal)
                        return sv.Value;
                }
                else
                {
                    if (floatVal >= maxFloatVal)
                    {
                        return maxVal;
                    }
                    else if (floatVal <= minFloatVal)
                    {
                        return minVal;
                    }
                }
            }

            return value;
        }


        public static object HandleMinValueTransformEvent(object value, StateVariable sv, ushort minSVID)
        {
            // Returns the min SV's value object when the incoming value is at or below it; for
            // example, min 5 and value 3 give 5. Otherwise the value passes unchanged.
            CrownBaseObj obj = sv.Parent as CrownBaseObj;

            if (obj != null)
            {
                object minVal = obj.StateVariables[minSVID].Value;
                float minFloatVal = Convert.ToSingle(minVal);

                if (Convert.ToSingle(value) <= minFloatVal)
                    return minVal;
            }

            return value;
        }

        public static object HandleMaxValueTransformEvent(object value, StateVariable sv, ushort maxSVID)
        {
            // Mirror of the min handler: at or above the max SV's value, the max value object is
            // returned instead. For example, max 10 and value 12 give 10.
            CrownBaseObj obj = sv.Parent as CrownBaseObj;

            if (obj != null)
            {
                object maxVal = obj.StateVariables[maxSVID].Value;
                float maxFloatVal = Convert.ToSingle(maxVal);

                if (Convert.ToSingle(value) >= maxFloatVal)
                    return maxVal;
            }

            return value;
        }

        public static Assembly GetCyriTix()
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Reads the attribute from the assembly that defines obj's runtime type, which for a
        /// derived class may not be the assembly of its base class.
        /// </summary>
        public static T GetAssemblyAttribute<T>(object obj) where T : Attribute
        {
            return GetAssemblyAttribute<T>(obj.GetType().Assembly);
        }

        /// <summary>
        /// This wrapper and the ones below return an empty string when the assembly lacks the
        /// attribute.
        /// </summary>
        public static string GetAssemblyTitle(object obj)
        {
            AssemblyTitleAttribute title = GetAssemblyAttribute<AssemblyTitleAttribute>(obj);

            return (title != null) ? title.Title : "";
        }

        public static string GetAssemblyDescription(object obj)
        {
            AssemblyDescriptionAttribute desc = GetAssemblyAttribute<AssemblyDescriptionAttribute>(obj);

            return (desc != null) ? desc.Description : "";
        }

        public static string GetAssemblyCopyright(object obj)
        {
            AssemblyCopyrightAttribute copyright = GetAssemblyAttribute<AssemblyCopyrightAttribute>(obj);

            return (copyright != null) ? copyright.Copyright : "";
        }

        /// <summary>
        /// Uses AssemblyInformationalVersionAttribute, not the assembly or file version, so an
        /// assembly without that attribute yields an empty string.
        /// </summary>
        public static string GetAssemblyVersion(object obj)
        {
            var version = GetAssemblyAttribute<AssemblyInformationalVersionAttribute>(obj);

            return (version != null) ? version.InformationalVersion : "";
        }

        public static string GetAssemblyProduct(object obj)
        {
            var product = GetAssemblyAttribute<AssemblyProductAttribute>(obj);

            return (product != null) ? product.Product : "";
        }

        public static string GetAssemblyCompany(object obj)
        {
            var companyAtt = GetAssemblyAttribute<AssemblyCompanyAttribute>(obj);

            return (companyAtt != null) ? companyAtt.Company : "";
        }

        /// <summary>
        /// Returns null when the attribute is not defined on the assembly.
        /// </summary>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {

            if (IsAssemblyAttributeDefined<T>(assembly))
            {
                return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
            }
            return null;
        }

        private static bool IsAssemblyAttributeDefined<T>(Assembly asm) where T : Attribute
        {
            return Attribute.IsDefined(asm, typeof(T));
        }

        /// <summary>
        /// Nothing happens for a null list or for one node or none. Otherwise each top-level
        /// control in baseControls goes to SetupMVSPopup_Sub; nested children are not visited here.
        /// </summary>
        public static void SetupMVSPopups(Control.ControlCollection baseControls, List<PanelNode> nodes)
        {
            if (nodes != null)
            {
                // It only makes sense to do this if there is more than one selected...
                if (nodes.Count > 1)
                {
                    foreach (Control subCntrl in baseControls)
                    {
                        SetupMVSPopup_Sub(subCntrl);
                    }
                }
            }
        }

        //LEGACY
        private static void SetupMVSPopup(Control cntrl)
        {
            foreach (Control subCntrl in cntrl.Controls)
            {
                SetupMVSPopup_Sub(subCntrl);
            }
        }

        public static void InitializeControl(TeltaNexSVControl ctrl, Object obj, ushort svid)
        {
            ctrl.SVID = svid;
            ctrl.Attach(obj);
        }

        /// <summary>
        /// Walks the whole panel tree. Each EQ graph is replaced by its channels, which are then
        /// treated as SV controls, and controls with no state variable items are skipped. Each
        /// remaining control that is not yet live is made live and attached, then stripped of
        /// developer-only SVs, which may hide it.
        /// </summary>
        public static void AttachControls(TeltaNexFormBase panel)
        {
            // Grab the list of controls
            var sv_ctrls = GetControlsOfType<TeltaNexSVControl>(panel);

            // Pick the ones we are interested in and go through them to see if they need to be attached, disabled, or hidden
            foreach (var ctrl in sv_ctrls.SelectMany(svControl => svControl is TeltaNexEQGraph ? ((Control)svControl as TeltaNexEQGraph).Channels.Cast<TeltaNexSVControl>() : new List<TeltaNexSVControl>() { svControl}).Where(svControl => svControl.StateVariableItems.Length != 0))
            {
                if (!ctrl.LiveControl)
                {
                    ctrl.LiveControl = true;
                    ctrl.Attach();
                }

                RemoveDeveloperOnlySVs(ctrl);
            }
        }
        /// <summary>
        /// Deattach and hide developer only SVs * should no longer be called in favor or RemoveDeveloperOnlySVitems *
        /// </summary>
        public static void RemoveDeveloperOnlySVs(Control ctrl)
        {
            // Only SV controls with at least one item are handled. Developer-only items are
            // dropped: if some items remain, the control is re-attached to the shorter list; if
            // none remain, it is hidden rather than disabled.
            if (!(ctrl is TeltaNexSVControl))
                return;

            var svCtrl = ctrl as TeltaNexSVControl;
            if (svCtrl.StateVariableItems == null || svCtrl.StateVariableItems.Length == 0)
                return;
            bool collectionChanged;
            // RemoveDeveloperOnlySVitems writes nulls into the control's own item array; the Where
            // filters them out to build the new array.
            var newitems = RemoveDeveloperOnlySVitems(svCtrl.StateVariableItems, out collectionChanged).ToList().Where(svi => svi != null).ToArray();

            // This is not the same as disabling (greyed out), we will NOT show the control to the user in any way
            if (collectionChanged)
            {
                if (newitems.Length != 0)
                {
                    svCtrl.StateVariableItems = newitems;
                    svCtrl.Attach();
                }
                else
                    svCtrl.Visible = false;
            }

        }

        /// <summary>
        /// Removes the developer only state variable items from the array given
        /// </summary>
        public static StateVariableItem[] RemoveDeveloperOnlySVitems(StateVariableItem[] svitems, out bool collectionChanged)
        {
            // newitems is the same array as svitems, so the caller's array is changed in place.
            // Items are set to null rather than removed, and the length stays the same. Items
            // whose SV is not a CrownBaseSV are kept, as are V4Param SVs even when developer-only.
            var newitems = svitems;
            var different = false;

            for (int i = 0; i < newitems.Length; i++)
            {
                var csv = newitems[i].SV as CrownBaseSV;

                if (csv != null && csv.DeveloperOnly && !csv.V4Param)
                {
                    newitems[i] = null; // Wipe it out

                    different = true;
                }
            }
            collectionChanged = different;
            return newitems;
        }

        /// <summary>
        /// Sets up a spinner for delay values with a step of about 20.833 microseconds. In seconds,
        /// one step is 0.000020833, which the six-decimal "s" format shows as 0.000021; any other
        /// unit is shown with three decimals.
        /// </summary>
        public static void InitializeDelayControl(TeltaNexSpinner spin, string valueUnit)
        {
            spin.InterfaceType = BumpInterface.UpDown;
            spin.ValueUnit = valueUnit;
            spin.Increment = .020833 / 1000.0; //20.833µs
            spin.Format = string.CompareOrdinal(valueUnit, "s") == 0 ? "0.000###" : "0.000";
            spin.StateVariableValueChanged();
        }

        /// <summary>
        /// Shrinks the menu font to Tahoma 7 pt and removes padding from the four given items and
        /// from the first item whose text is "&amp;View".
        /// </summary>
        public static void ResizeMenuItemsForBasicView(ref MenuStrip menuStrip, ref ToolStripMenuItem miFile, ref ToolStripMenuItem miEdit, ref ToolStripMenuItem miPanel, ref ToolStripMenuItem miHelp)
        {
            //decrease fontsize in menustip to 7
            menuStrip.Font = new Font("Tahoma", 7F);

            miFile.Padding = new Padding(0);
            miEdit.Padding = new Padding(0);
            miPanel.Padding = new Padding(0);
            miHelp.Padding = new Padding(0);

            // Cast runs lazily as the loop enumerates. A separator or other non-ToolStripMenuItem
            // placed before the View item throws InvalidCastException; items after it are never
            // cast because of the break.
            var viewMenu = menuStrip.Items.Cast<ToolStripMenuItem>().Where(item => item.Text == "&View");

            foreach (ToolStripMenuItem viewMenuItem in viewMenu)
            {
                viewMenuItem.Padding = new Padding(0);
                break;
            }
        }

        /// <summary>
        /// Packs three bytes high to low. For example, (5, 3, 1) gives 5 * 65536 + 3 * 256 + 1 =
        /// 328449; SplitObjectAddress reverses this.
        /// </summary>
        public static uint MakeObjectAddress(byte b1, byte b2, byte b3)
        {
            return (uint)((b1 << 16) + (b2 << 8) + b3);
        }

        /// <summary>
        /// b1 takes bits 16 to 23 and drops anything above them; b2 and b3 are the middle and low
        /// bytes. For example, 328449 splits into 5, 3 and 1.
        /// </summary>
        public static void SplitObjectAddress(uint addr, out byte b1, out byte b2, out byte b3)
        {
            b1 = (byte)((addr) >> 16);
            b2 = (byte)((addr % (1 << 16)) >> 8);
            b3 = (byte)(addr % (1 << 16) % (1 << 8));
        }

        /// <summary>
        /// Same value as SplitObjectAddress's third byte; for example, 328450 gives 2.
        /// </summary>
        public static byte ExtractChannel(uint addr)
        {
            return (byte)(addr % (1 << 16) % (1 << 8));
        }

        /// <summary>
        /// For keeping an in-memory backup...
        /// </summary>
        public static Stream BackupObject(Object obj)
        {
            // The returned stream is left positioned at its end; RestoreObject rewinds it itself.
            MemoryStream objectMemStream = new MemoryStream();

            // Open a temp XML file to write to...
            var xmlWriter = new XmlTextWriter((Stream)objectMemStream, null)
            {
                Formatting = Formatting.Indented,
                IndentChar = '\t',
                Indentation = 1
            };

            // A virtual device is stored by its index alone. Other objects also record their class
            // ID and address as attributes of the wrapper element.
            var virtualDevice = obj as VirtualDevice;

            if (virtualDevice != null)
            {
                xmlWriter.WriteStartElement("VIRTUAL_DEVICE");
                xmlWriter.WriteAttributeString("VD_INDEX", null, virtualDevice.Index.ToString()); // we don't need to write the ClassID, because that will be read when we create a VD based on the VD_INDEX
            }
            else
            {
                xmlWriter.WriteStartElement("OBJECT");
                xmlWriter.WriteAttributeString("OBJ_CLASSID", obj.ClassID.ToString());
                xmlWriter.WriteAttributeString("OBJ_ADDR", obj.Address.ToString());
            }

            // Important, this will serialize preset name in XmlAttributes through IQNodeListItem and Foundation.Object;Address is written in place of the XML attribute    
            obj.ToXml(xmlWriter);

            xmlWriter.WriteEndElement();
            // Flush moves the writer's buffered output into the memory stream. The writer is not
            // closed, since closing an XmlTextWriter would also close the stream being returned.
            xmlWriter.Flush();

            return objectMemStream;
        }

        /// <summary>
        /// For restoring an in-memory backup...
        /// </summary>
        public static void RestoreObject(Object obj, Stream savedStream)
        {
            // Reset the copy stream position...
            savedStream.Position = 0;

            // The first Read lands on the wrapper element written by BackupObject, because no XML
            // declaration was written; FromXml starts from there.
            var xmlReader = new XmlTextReader(savedStream) { WhitespaceHandling = WhitespaceHandling.None };
            xmlReader.Read();
            // Address, Name and ClassID are captured before FromXml and put back after it, so a
            // restore never changes the object's identity, even from a backup of another object.
            uint address = obj.Address;
            string name = obj.Name;
            ushort cID = obj.ClassID;
            obj.FromXml(xmlReader);
            obj.Address = address;
            obj.Name = name;
            obj.ClassID = cID;
        }

        /// <summary>
        /// Gets the node with the most channels from a list, or null.
        /// </summary>
        public static Node GetNodeWithMostChannels(List<PanelNode> nodelist)
        {
            return GetNodeWithMostChannels<PanelNode>(nodelist);
        }

        public static Node GetNodeWithMostChannels(List<PanelNodeChannel> nodelist)
        {
            return GetNodeWithMostChannels<PanelNodeChannel>(nodelist);
        }

        public static Node GetNodeWithMostChannels<T>(List<T> nodelist) where T : PanelNode
        {
            // Unresolvable entries are skipped. OrderByDescending is stable, so among nodes with
            // equal channel counts the earliest in the list wins. An empty or fully unresolved
            // list gives null.
            return nodelist.Select(pn => pn.GetNode())
                                                 .Where(node => node != null).OrderByDescending(node => node.NumberOfChannels).FirstOrDefault();
        }

        public static int CompareDevicesByPosition(PanelNode x, PanelNode y)
        {
            return CompareDevicesByPosition<PanelNode>(x, y);
        }

        public static int CompareDevicesByPosition(PanelNodeChannel x, PanelNodeChannel y)
        {
            return CompareDevicesByPosition<PanelNodeChannel>(x, y);
        }

        /// <summary>
        /// Entries without a node sort before resolved ones, and two unresolved entries tie.
        /// Resolved nodes are ordered by the X of their container position, so X 40 sorts before X
        /// 120. Y is ignored, so nodes in one column tie.
        /// </summary>
        public static int CompareDevicesByPosition<T>(T x, T y) where T : PanelNode
        {
            if (x == null || x.GetNode() == null)
            {
                if (y == null || y.GetNode() == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null || y.GetNode() == null)
                {
                    return 1;
                }
                else
                {
                    int xPos = x.GetNode().VenueData.ContainerPosition.X;
                    int yPos = y.GetNode().VenueData.ContainerPosition.X;

                    return xPos.CompareTo(yPos);
                }
            }
        }

        /// <summary>
        /// Normalize the string to always conform to the CrownApp string representation
        /// of the float which is en-US.
        /// If the string is emtpy or null, just trim and return no matter what
        /// </summary>
        public static string FixupFloatString(string s)
        {
            // Converts point-and-dash text to the user's culture rather than the reverse. For a
            // culture with comma decimals, "-1.5" becomes "-1,5", and every '.' and '-' in the
            // string is replaced. For en-US users, and for empty input, the text is only trimmed.
            if (!isUserCultureUS && !string.IsNullOrEmpty(s))
            {
                s = s.Replace(".", TeltaNexCulture.UserCulture.NumberFormat.NumberDecimalSeparator);
                s = s.Replace("-", TeltaNexCulture.UserCulture.NumberFormat.NegativeSign);
            }

            return s.Trim();
        }

        /// <summary>
        /// To assign correct Crown cue-ball icon by embedded resource
        /// </summary>
        public static void AssignCrownIconToForm(Form form, Node node)
        {
            if (node != null)
            {
                // The resource name is built from node.Brand. When no embedded icon has that name,
                // the form keeps its current icon; a null node also leaves it alone.
                string iconPath = string.Format("CyriTix.images.{0}3216.ico", node.Brand);
                var iconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(iconPath);
                if (iconStream != null)
                {
                    form.Icon = new Icon(iconStream);
                }
            }
        }

        /// <summary>
        /// Updates the title bar with current channel setting
        /// </summary>
        public static void SetupTitles(Node node, TeltaNexFormBase form, TeltaNexLabel lblTitle, string labelText, int channel)
        {
            // The form title reads, for example, "12 - Amp A: Gain", with " [OFFLINE]" appended
            // when the node is offline; master forms use their PanelName in place of address and
            // name. Without a node, both the title bar and the label read "Disconnected - Gain".
            // The label's left colour comes from the channel, cast to byte, whatever the node
            // state.
            if (node != null)
            {
                if (lblTitle != null)
                {
                    FormSizeForDPI.SetTextAndFontSize(lblTitle, labelText);
                }
                if (form is CrownMasterControlForm || form is CrownMasterCustomControlForm)
                {
                    form.Text = string.Format("{0}: {1}{2}", form.PanelName, labelText, !node.Online ? " [OFFLINE]" : string.Empty);
                }
                else
                {
                    form.Text = string.Format("{0} - {1}: {2}{3}", node.Address, node.Name, labelText, !node.Online ? " [OFFLINE]" : string.Empty);
                }
            }
            else
            {
                string txt = string.Format("Disconnected - {0}", labelText);
                if (lblTitle != null)
                {
                    FormSizeForDPI.SetTextAndFontSize(lblTitle, txt);
                }
                form.Text = txt;
            }
            if (lblTitle != null)
            {
                lblTitle.LeftColor = CrownColors.GetTitleColor((byte)channel);
                lblTitle.RightColor = Color.Black;
            }
        }

        /// <summary>
        /// Works like the overload above, but the label also shows the channel text, for example
        /// "Ch 2: Gain", while the form title carries only labelText.
        /// </summary>
        public static void SetupTitles(Node node, TeltaNexFormBase form, TeltaNexLabel lblTitle, string labelText, string channelText, int channel)
        {
            if (node != null)
            {
                if (lblTitle != null)
                {
                    FormSizeForDPI.SetTextAndFontSize(lblTitle, string.Format("{0}: {1}", channelText, labelText));
                }
                if (form is CrownMasterControlForm || form is CrownMasterCustomControlForm)
                {
                    form.Text = string.Format("{0}: {1}{2}", form.PanelName, labelText, !node.Online ? " [OFFLINE]" : string.Empty);
                }
                else
                {
                    form.Text = string.Format("{0} - {1}: {2}{3}", node.Address, node.Name, labelText, !node.Online ? " [OFFLINE]" : string.Empty);
                }
            }
            else
            {
                if (lblTitle != null)
                {
                    FormSizeForDPI.SetTextAndFontSize(lblTitle, string.Format("Disconnected - {0}: {1}", channelText, labelText));
                }
                form.Text = string.Format("Disconnected - {0}", labelText);
            }
            if (lblTitle != null)
            {
                lblTitle.LeftColor = CrownColors.GetTitleColor((byte)channel);
                lblTitle.RightColor = Color.Black;
            }
        }

        /// <summary>
        /// The channel number is appended to the caption unless channel is 0; for example, "12 -
        /// Amp A : EQ 2". Master forms ignore the channel, and no label is touched here.
        /// </summary>
        public static void SetupPanelTitle(Node node, TeltaNexFormBase form, string caption, int channel)
        {
            if (node != null)
            {
                if (form is CrownMasterControlForm || form is CrownMasterCustomControlForm)
                {
                    form.Text = string.Format("{0} : {1}{2}", form.PanelName, caption, !node.Online ? " [OFFLINE]" : string.Empty);
                }
                else if (channel == 0)
                {
                    form.Text = string.Format("{0} - {1} : {2}{3}", node.Address, node.Name, caption, !node.Online ? " [OFFLINE]" : string.Empty);
                }
                else
                {
                    form.Text = string.Format("{0} - {1} : {2} {3}{4}", node.Address, node.Name, caption, channel, !node.Online ? " [OFFLINE]" : string.Empty);
                }
            }
            else
            {
                var txt = string.Format("Disconnected - {0}", caption);
                form.Text = txt;
            }
        }

        /// <summary>
        /// Lazy depth-first pre-order walk: root first if it is a T, then each child's subtree in
        /// Controls order. Nested iterators re-yield every descendant through each level above it.
        /// </summary>
        public static IEnumerable<T> GetControlsOfType<T>(Control root)
          where T : Control
        {
            if (root is T)
                yield return root as T;

            foreach (Control control in root.Controls)
                foreach (T descendant in GetControlsOfType<T>(control))
                    yield return descendant;
        }

        /// <summary>
        /// Recursively sets OverrideAlert on every TeltaNexLabel and TeltaNexAnnotation in the
        /// tree. The cast to TeltaNexControl relies on both types deriving from it.
        /// </summary>
        public static void EnableOverrideAlert(Control c)
        {
            if (c is TeltaNexLabel || c is TeltaNexAnnotation)
            {
                (c as TeltaNexControl).OverrideAlert = true;
            }

            foreach (Control ct in c.Controls)
            {
                EnableOverrideAlert(ct);
            }
        }

        public static void SetOverrideAlert<T>(Control root)
            where T : TeltaNexSVControl
        {
            // Only T controls whose state variables are null or empty get OverrideAlert, each
            // followed by a StateVariableAccessChanged call.
            foreach (T ctrl in GetControlsOfType<T>(root).Where(control => control.StateVariables == null || control.StateVariables.Count == 0))
            {
                ctrl.OverrideAlert = true;
                ctrl.StateVariableAccessChanged();
            }
        }

        /// <summary>
        /// Unlike SetOverrideAlert&lt;T&gt;, this sets the flag on every SV control in the tree
        /// whether or not it has state variables, and makes no access-changed call.
        /// </summary>
        public static void SetOverrideAlert(Control ctrl)
        {
            if (ctrl is TeltaNexSVControl)
            {
                (ctrl as TeltaNexSVControl).OverrideAlert = true;
            }
            foreach (Control child in ctrl.Controls)
            {
                // Cals itself on all its children until all controls have been processed
                SetOverrideAlert(child);
            }
        }

        /// <summary>
        /// Clears _IsDragable on every SV control in the tree; nothing here sets it back to true.
        /// </summary>
        public static void SetIsDragable(Control ctrl)
        {
            if (ctrl is TeltaNexSVControl)
            {
                (ctrl as TeltaNexSVControl)._IsDragable = false;
            }

            foreach (Control child in ctrl.Controls)
            {
                // Cals itself on all its children until all controls have been processed
                SetIsDragable(child);
            }
        }

        /// <summary>
        /// A null or empty array is a no-op; each entry goes through DisableDeveloperOnlyControl.
        /// </summary>
        public static void DisableDeveloperOnlyControls(Control[] controls)
        {
            if (controls != null && controls.Length > 0)
            {
                foreach (Control ctrl in controls)
                {
                    DisableDeveloperOnlyControl(ctrl);
                }
            }
        }

        /// <summary>
        /// A non-graph SV control whose SV is null or developer-only is disabled, hidden and marked
        /// VenueOnly; a graph in that state loses its unusable curves per channel instead. An SV
        /// control with a usable SV is re-enabled, except graphs, and marked None. Selector panels
        /// are handled afterwards by hiding their unusable buttons.
        /// </summary>
        public static void DisableDeveloperOnlyControl(Control cntrl)
        {
            if (cntrl is TeltaNexSVControl)
            {
                // A control with no SV counts as developer-only. Graphs drop those curves, and the
                // whole graph goes only when every channel lost all its curves; other controls
                // are hidden.
                if ((cntrl as TeltaNexSVControl).SV == null || (cntrl as TeltaNexSVControl).SV.IsDeveloperOnly)
                {
                    if (cntrl is TeltaNexEQGraph)
                    {
                        //Graphs have a special case because they could contain multiple SVCs...
                        int removalCount = 0;
                        foreach (EQChannel eqChannel in (cntrl as TeltaNexEQGraph).Channels)
                        {
                            int curveRemovalCount = 0;
                            // Curves are nulled in place by CurveIndex, which must equal each
                            // curve's position in the array. Arrays allow element writes during
                            // enumeration, so the Where keeps running over the same array.
                            foreach (TeltaNexEQCurve curve in eqChannel.Curves.Where(curve => curve.SV == null || curve.SV.IsDeveloperOnly || !curve.SV.IsReadable))
                            {
                                eqChannel.Curves[curve.CurveIndex] = null;
                                curveRemovalCount++;
                            }

                            if (curveRemovalCount > 0)
                            {
                                // Compacts the remaining curves in their original order; for
                                // example, five curves with two removed give a three-element
                                // array.
                                var newCurveArray = new TeltaNexEQCurve[eqChannel.Curves.Length - curveRemovalCount];
                                var i = 0;
                                foreach (var eqCurve in eqChannel.Curves.Where(curve => curve != null))
                                {
                                    newCurveArray[i] = eqCurve;
                                    i++;
                                }

                                eqChannel.Curves = newCurveArray;
                                // Only channels emptied in this pass add to removalCount. A
                                // channel that already had no curves does not count, so such a
                                // graph keeps its channels.
                                if (newCurveArray.Length == 0)
                                {
                                    removalCount++;
                                }
                            }
                        }

                        if (removalCount == (cntrl as TeltaNexEQGraph).Channels.Length)
                        {
                            //The whole graph control can be removed
                            (cntrl as TeltaNexEQGraph).RemoveChannels((cntrl as TeltaNexEQGraph).Channels.Length);
                        }
                    }
                    else
                    {
                        (cntrl as TeltaNexSVControl).Enabled = false;
                        (cntrl as TeltaNexSVControl).Visible = false;
                    }
                    (cntrl as TeltaNexSVControl).OverrideAlert = true;
                    (cntrl as TeltaNexSVControl).ConvertToCustomAction = ControlConvertCustom.VenueOnly;
                }
                else
                {
                    if (!(cntrl is TeltaNexEQGraph))
                    {
                        (cntrl as TeltaNexSVControl).Enabled = true;
                    }
                    (cntrl as TeltaNexSVControl).ConvertToCustomAction = ControlConvertCustom.None;
                }
            }

            // Cast<TeltaNexSelectorButton> requires every child of the selector panel to be a
            // selector button. A button with no curve, no SV, a developer-only SV or an unreadable
            // SV is disabled and hidden; the others are left as they are.
            if (cntrl is TeltaNexPanel && cntrl is TeltaNexSelectorPanel)
            {
                var btnControls = (cntrl as TeltaNexSelectorPanel).Controls.Cast<TeltaNexSelectorButton>()
                                                                       .Where(btn => btn.Curve == null || btn.Curve.SV == null || btn.Curve.SV.IsDeveloperOnly || !btn.Curve.SV.IsReadable);

                foreach (var btn in btnControls)
                {
                    Control btnControl = btn;
                    btnControl.Enabled = false;
                    btnControl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Only counts 2, 4 and 8 give a list of 1-based numbers. Any other count, including 1,
        /// gives an empty string; GetChannelNumbers mirrors this as a list.
        /// </summary>
        public static string GetChannelNumberList(int channelCount)
        {
            switch (channelCount)
            {
                case 2:
                    return "1,2";
                case 4:
                    return "1,2,3,4";
                case 8:
                    return "1,2,3,4,5,6,7,8";
                default:
                    return string.Empty;
            }
        }

        public static List<ushort> GetChannelNumbers(int channelCount)
        {
            switch (channelCount)
            {
                case 2:
                    return new List<ushort> { 1, 2 };
                case 4:
                    return new List<ushort> { 1, 2, 3, 4 };
                case 8:
                    return new List<ushort> { 1, 2, 3, 4, 5, 6, 7, 8 };
                default:
                    return new List<ushort>();
            }
        }

        /// <summary>
        /// Counts 1 to 8 give comma-separated 0-based indexes, and anything else gives an empty
        /// string; GetChannelIndices mirrors this as a list.
        /// </summary>
        public static string GetChannelIndexList(int channelCount)
        {
            switch (channelCount)
            {
                case 1:
                    return "0";
                case 2:
                    return "0,1";
                case 3:
                    return "0,1,2";
                case 4:
                    return "0,1,2,3";
                case 5:
                    return "0,1,2,3,4";
                case 6:
                    return "0,1,2,3,4,5";
                case 7:
                    return "0,1,2,3,4,5,6";
                case 8:
                    return "0,1,2,3,4,5,6,7";
                default:
                    return string.Empty;
            }
        }

        public static List<ushort> GetChannelIndices(int channelCount)
        {
            switch (channelCount)
            {
                case 1:
                    return new List<ushort> { 0 };
                case 2:
                    return new List<ushort> { 0, 1 };
                case 3:
                    return new List<ushort> { 0, 1, 2 };
                case 4:
                    return new List<ushort> { 0, 1, 2, 3 };
                case 5:
                    return new List<ushort> { 0, 1, 2, 3, 4 };
                case 6:
                    return new List<ushort> { 0, 1, 2, 3, 4, 5 };
                case 7:
                    return new List<ushort> { 0, 1, 2, 3, 4, 5, 6 };
                case 8:
                    return new List<ushort> { 0, 1, 2, 3, 4, 5, 6, 7 };
                default:
                    return new List<ushort>();
            }
        }

        /// <summary>
        /// Accepts both "Output3" and "Output 3" forms, case-sensitive. Any other name, including
        /// "Output9" or "output3", returns 0.
        /// </summary>
        public static int GetChannelNumberFromName(string chName)
        {
            switch (chName)
            {
                case "Output1":
                case "Output 1":
                    return 1;
                case "Output2":
                case "Output 2":
                    return 2;
                case "Output3":
                case "Output 3":
                    return 3;
                case "Output4":
                case "Output 4":
                    return 4;
                case "Output5":
                case "Output 5":
                    return 5;
                case "Output6":
                case "Output 6":
                    return 6;
                case "Output7":
                case "Output 7":
                    return 7;
                case "Output8":
                case "Output 8":
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Counts channels named Output1 to Output8, in either spelling, across all given nodes.
        /// Repeats are counted each time, so two nodes each holding Output1 and Output2 give 4.
        /// </summary>
        public static ushort GetChannelCount(IEnumerable<PanelNodeChannel> nodes)
        {
            ushort channelCount = 0;

            foreach (Channel channel in nodes.SelectMany(pn => pn.Channels))
            {
                switch (channel.Name)
                {
                    case "Output1":
                    case "Output2":
                    case "Output3":
                    case "Output4":
                    case "Output5":
                    case "Output6":
                    case "Output7":
                    case "Output8":
                    case "Output 1":
                    case "Output 2":
                    case "Output 3":
                    case "Output 4":
                    case "Output 5":
                    case "Output 6":
                    case "Output 7":
                    case "Output 8":
                        channelCount++;
                        break;
                }
            }

            return channelCount;
        }

        /// <summary>
        /// True only for the class IDs listed here; a null node gives false.
        /// </summary>
        public static bool IsCNDevice(Node node)
        {
            if (node != null)
            {
                switch (node.ClassID)
                {
                    case 24:
                    case 32:
                    case 33:
                    case 76:
                        return true;
                }
            }
            return false;
        }

        public static ushort GetChannelCount(IEnumerable<PanelNodeChannel> nodes, ushort channelNumber, bool onlyCountCNnodes)
        {
            // Counts each channel named "Output{n}" or "Output {n}"; channelNumber 3 matches
            // "Output3" and "Output 3". The result selector yields the node once per matching
            // channel, so a node holding both spellings counts twice. With onlyCountCNnodes, only
            // nodes passing IsCNDevice are counted.
            return (ushort)nodes.Where(pn => onlyCountCNnodes ? IsCNDevice(pn.GetNode()) : true)
                .SelectMany(pn => pn.Channels.Where(c => c.Name == "Output" + channelNumber ||
                                    c.Name == "Output " + channelNumber), (pn, c) => pn).Count();
        }

        public static void SaveSpinnerValue(TeltaNexSpinner spinner)
        {
            // this is to handle canceling setting major valuse to length spinner (undo the values)
            if (spinner.SV != null)
            {
                // Overwrites whatever Tag held; a spinner without an SV keeps its old Tag.
                spinner.Tag = spinner.SV.Value;
            }
        }

        public static void RestoreSpinnerValue(TeltaNexSpinner spinner)
        {
            // Any non-null Tag is written to every SV bound to the spinner, not just the first.
            // Tag is not cleared, so a second restore reapplies the same value.
            if (spinner.Tag != null)
            {
                StateVariable[] svArray = spinner.StateVariableItems.Select(svi => svi.SV).ToArray();
                foreach (StateVariable sv in svArray)
                {
                    sv.SetValue(null, spinner.Tag);
                }
            }
        }

        public static void SetMeterSubRange(TeltaNexGradMeter mtr, double minVal, double maxVal)
        {
            mtr.MinValue = minVal;
            mtr.MaxValue = maxVal;
        }

        #region CI-140 : Snap to rectangle

        /// <summary>
        /// Inclusive 33-pixel window: pos 520 snaps to edge 500, while pos 534 does not.
        /// </summary>
        private static bool CanSnap(int pos, int edge)
        {
            return Math.Abs(pos - edge) <= 33;
        }

        /// <summary>
        /// Calculates the distance between two rectangles.
        /// </summary>
        private static double Distance2D(Point location1, Size size1, Point location2, Size size2)
        {
            // Find center of Form 1
            var point1 = new Point(location1.X + (size1.Width / 2),
                                            location1.Y + (size1.Height / 2));

            // Find center of Form 2
            Point point2 = new Point(location2.X + (size2.Width / 2),
                                        location2.Y + (size2.Height / 2));

            // For example, forms 100 x 100 at (0,0) and (300,400) have centres (50,50) and
            // (350,450), giving deltas 300 and 400 and a distance of 500. Halving rounds toward
            // zero for odd sizes.
            int deltaW = point2.X - point1.X;
            int deltaH = point2.Y - point1.Y;

            // Use the Pythagorean Theorem to
            // return the distance between the
            // two forms
            return Math.Sqrt(Math.Pow(deltaW, 2) + Math.Pow(deltaH, 2));
        }
        /// <summary>
        /// The closer the control to the rectangle, it will snap to its edges making it visible.
        /// </summary>
        /// <param name="control">Control being moved.</param>
        /// <param name="rectangle">Rectangle to snap to.</param>
        /// <returns>Whether control edges were snapped (moved).</returns>
        public static bool SnapToRectangle(Control control, Rectangle rectangle, bool adjustForBorder = true)
        {
            // Edges are tested in sequence against positions already moved by earlier tests, so
            // when several apply, the later test wins; right and bottom tests come after left and
            // top. Snapping to the outside of an edge adds the 3D border width: with rect.Right
            // 500 and border 2, a control Left of 520 moves to 502. Returns true only if the
            // location changed.
            var controlSavedLocation = control.Location;

            var border = adjustForBorder ? SystemInformation.Border3DSize.Width : 0;

            //PLEASE DONT TOUCH THIS LOGIC. 
            //This section of logic is truly designed to align or snap the right edge with the border of the passed-in rect

            if (CanSnap(control.Left, rectangle.Left))
            {
                control.Left = rectangle.Left;
            }
            if (CanSnap(control.Left, rectangle.Right))
            {
                control.Left = rectangle.Right + border;
            }

            if (CanSnap(control.Top, rectangle.Top))
            {
                control.Top = rectangle.Top;
            }
            if (CanSnap(control.Top, rectangle.Bottom))
            {
                control.Top = rectangle.Bottom + border;
            }

            if (CanSnap(control.Right, rectangle.Left))
            {
                control.Left = rectangle.Left - control.Width - border;
            }
            if (CanSnap(control.Right, rectangle.Right))
            {
                control.Left = rectangle.Right - control.Width;
            }

            if (CanSnap(control.Bottom, rectangle.Top))
            {
                control.Top = rectangle.Top - control.Height - border;
            }
            if (CanSnap(control.Bottom, rectangle.Bottom))
            {
                control.Top = rectangle.Bottom - control.Height;
            }

            return controlSavedLocation != control.Location;
        }

        /// <summary>
        /// Called when form is being moved to check whether edges should snap to boundaries of other forms or screens.
        /// </summary>
        /// <param name="form">Form being moved.</param>
        public static void SnapFormEdges(TeltaNexFormBase form)
        {
            //loop through other forms order by proximity and see if snap'able, when found just break out.
            foreach (var openFormRect in Application.OpenForms.Cast<object>().Where(frm => frm != form).OfType<TeltaNexFormBase>().OrderBy(openForm => Distance2D(form.Location, form.Size, openForm.Location, openForm.Size)).Select(openForm => new Rectangle(openForm.Location, openForm.Size)).Where(openFormRect => SnapToRectangle(form, openFormRect)))
            {
                // SnapToRectangle runs inside the Where clause as each form is reached, nearest
                // centre first. Forms are therefore tried in order until one actually moves this
                // form, and the break stops the query before any farther form is tried.
                break;
            }

            // The screen is chosen from the form's top-left corner after any snap to another form,
            // then the form is snapped to that screen's working area.
            var screen = Screen.FromPoint(form.Location);

            //extends with slight grace, also take into account of boundary between screens. Title bar must show up also
            SnapToRectangle(form, screen.WorkingArea);
            // For example, a working area ending at 1040, a form top of 1040 and a title bar
            // height of 31 move the top to 1009.
            if (form.Top >= screen.WorkingArea.Bottom)
            {
                form.Top -= TitleBarHeight(form);
            }
        }

        /// <summary>
        /// Screen top of the client area minus the form's Top, covering the caption and top border.
        /// For example, a form at top 100 whose client area starts at screen y 131 gives 31.
        /// </summary>
        private static int TitleBarHeight(Control form)
        {
            return form.RectangleToScreen(form.ClientRectangle).Top - form.Top;
        }
        #endregion

        /// <summary>
        /// Modal error box titled with Application.ProductName; returns once the user presses OK.
        /// </summary>
        public static void ShowErrorMessage(TeltaNexProductForm parent, string message)
        {
            MessageBox.Show(parent, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarningMessage(Form parent, string message)
        {
            MessageBox.Show(parent, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static bool Confirm(string prompt)
        {
            // Blocks until answered; only Yes returns true.
            return MessageBox.Show(prompt, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #region Development Assistance Functions
        public static void WriteList(List<string> list, string fileName)
        {
            // The file goes on the current user's desktop, and FileMode.Create overwrites any file
            // with the same name; each list item becomes one line.
            fileName = string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), fileName);
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                foreach (string item in list)
                {
                    sw.WriteLine(item);
                }
            }
        }

        /// <summary>
        /// Used when debugging to send secure, sensitive data in hex format
        /// This gets around the inability to see encrypted data in encrypted (*.cscs) CodeSite packages
        /// </summary>
        /// <param name="s">string to append to the hexstring</param>
        /// <param name="bb">bytearray to send</param>
        public static void CodeSiteSendByteArray(string s, byte[] bb)
        {
            //copy to a memory stream and send it
            MemoryStream ms = new MemoryStream(bb);
            // Sends the whole byte array under the label s, then closes the memory stream.
            CodeSiteProxy.SendStreamAsHex(s, ms);
            ms.Close();

            return;
        }
        #endregion

        /// <summary>
        /// Handler signature for SpeakerTuningProtectionChangeEvent; it receives only the sender.
        /// </summary>
        public delegate void SpeakerTuningProtectionChangeHandler(object sender);
    }
}
