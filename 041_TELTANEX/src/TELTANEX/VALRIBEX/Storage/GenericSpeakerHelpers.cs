/*
 * Turns a generic speaker's band presets into stored state-variable values and applies those
 * values to an amplifier later. AddGenericSpeaker drives the first step: GetPresetSVs loads each
 * band's preset file into a temporary amplifier node. It then walks that node's preset through
 * ParsePresetCallback, which appends values to the band's record. Afterwards the speaker is
 * written as a .deviceinfo file and registered. The public LoadPreset picks the best band record
 * for a bandpass and writes each stored value back into the real amplifier's state variables.
 * LookupStateVariable moves each value onto the target amplifier channel.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Input;
using System.IO;

using Utilities;
using Foundation.Interfaces;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    public class GenericSpeakerHelpers
    {
        public static readonly string GenericBrandName = "Generic";
        public static readonly string ITech4 = "I-Tech 4x3500HD";
        public static readonly string ITECH_HD = "I-Tech HD Series";

        /// <summary>
        /// The traversal callback takes no context argument, so these fields carry the current
        /// band's channel and record into it during GetPresetSVs.
        /// </summary>
        private static int _channel;
        private static ISpeakerPresetData _presetData;

        /// <summary>
        /// The order matters here: the preset values are collected into the band records before the
        /// device info is created from the speaker and saved. Then the info is added to the manager
        /// and the speaker is loaded into the host.
        /// </summary>
        public static IDeviceInfo AddGenericSpeaker( IProductHost host, GenericSpeaker speaker, IGenericSpeakerManager genericSpeakerManager )
        {
            if(Directory.Exists(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH) == false)
            {
                Directory.CreateDirectory(TeltaNexStrings.GENERIC_SPEAKER_INFO_PATH);
            }

            GetPresetSVs(speaker);

            DeviceInfo info = DeviceInfo.CreateGenericDeviceInfo(speaker);

            // For a speaker named "Sub" this gives "Generic.Sub.deviceinfo" under the devices
            // folder of the common application data path.
            string deviceinfoFilename = string.Format("{0}.{1}.deviceinfo", GenericBrandName, speaker.Name);
            string relativeFilename = string.Format("devices\\{0}", deviceinfoFilename);
            string filename = Path.Combine(System.Windows.Forms.Application.CommonAppDataPath, relativeFilename);

            FileStream fs = new FileStream(filename, FileMode.Create);
            using (XmlTextWriter w = new XmlTextWriter(fs, null))
            {
                // FileMode.Create replaces any earlier file for a speaker with the same name;
                // output is indented with one tab per level.
                w.Formatting = Formatting.Indented;
                w.IndentChar = '\t';
                w.Indentation = 1;
                info.ToXml(w);
            }
            
            genericSpeakerManager.Add(info);

            PassiveDeviceLoader.LoadGenericSpeaker(host, speaker, info); 

            return info;
        }

        private static void GetPresetSVs(GenericSpeaker speaker)
        {
            // "I-Tech 4x3500 HD" is turned into the four-channel model key by
            // GenericSpeakerBand.SpeakerPresetData, while the other names are looked up as they
            // stand.
            string[] amps = { "I-Tech 4x3500 HD", "I-Tech HD Series", "I-Tech Series" };

            Dictionary<string, Node> ampNodes = new Dictionary<string, Node>();

            try
            {
                TeltaNexCulture.PushSerializationVenueCulture();

                foreach (GenericSpeakerBand band in speaker.Bands)
                {
                    foreach (string amp in amps)
                    {
                        var data = band.SpeakerPresetData(amp);
                        if (data != null)
                        {
                            Node node;
                            // One temporary node is created per amplifier name and reused for
                            // every band that has a preset for that model.
                            if (ampNodes.ContainsKey(amp))
                            {
                                node = ampNodes[amp];
                            }
                            else
                            {
                                node = NodeCollectionManager.Instance.SATestEngine_InsertDevice(amp, "") as Node;
                                ampNodes[amp] = node;
                            }

                            var presetParser = node as IPresetParser;
                            TelnetLog.Assert(presetParser != null);

                            // Both fields must be set before traversal, since ParsePresetCallback
                            // reads them for every state variable it is handed.
                            _channel = data.Channel;
                            _presetData = data;

                            // The file is loaded into preset slot 3 and recalled, and the
                            // traversal then reports that preset's state variables.
                            presetParser.PresetFromFile(data.File, 3);
                            presetParser.RecallPresetFromPM(3);

                            presetParser.PMPresets_Traverse(ParsePresetCallback);
                        }
                    }
                }
            }
            finally
            {
                // Runs even if loading fails: the culture is restored, every temporary node is
                // removed, and the static record reference is cleared.
                TeltaNexCulture.PopVenueCulture();
                
                foreach (var pair in ampNodes)
                    NodeCollectionManager.Instance.SATestEngine_RemoveDevice(pair.Value);

                _presetData = null;
            }
        }

        /// <summary>
        /// Keeps only state variables for channel 0 or the band's chosen channel. Each one is
        /// stored as object address, ID, numeric type and text, with blob values converted to
        /// base64.
        /// </summary>
        private static void ParsePresetCallback(Object obj, StateVariable sv, byte channel)
        {
            if (channel == 0 || channel == _channel)
            {
                string str;
                if (sv.DataType == eSvValueTypes.VT_BLOB || sv.DataType == eSvValueTypes.VT_FOURBYTEBLOB)
                    str = System.Convert.ToBase64String(sv.Value as byte[]);
                else
                    str = sv.Value.ToString();

                //  After conversion the strings were containing a 
                // null terminator. This was causing some issues. We wouldn't need to do 
                // this for newly serialized file, but we need to do it for
                // files that were already serialized prior to this fix.
                str = str.Replace("\0", string.Empty);

                uint objAddr = obj.Address;
                _presetData.SVData.Add(new Storage.PresetSVData() { ObjAddr = objAddr, SVID = sv.ID, DataType = (int)sv.DataType, StringValue = str });
            }
        }

        /// <summary>
        /// Applies the speaker's preset to one amplifier channel for a bandpass and records a
        /// PresetInfo whether or not loading succeeded.
        /// </summary>
        public static void LoadPreset(IBandpass bandpass, IVenueElementKey ampNodeKey, int ampChannel, IGenericSpeaker genSpeaker)
        {
            Node ampNode = NodeCollectionManager.Instance.GetNodeByKey(ampNodeKey);
            // For a speaker "Main" and a bandpass type of High, the preset name is "Main High".
            string name = string.Format("{0} {1}", genSpeaker.Name, bandpass.Type);

            try
            {
                var data = FindCorrectPresetData(bandpass, ampNode, genSpeaker);
                if (data != null)
                    LoadPreset(data, ampNode, ampChannel);
            }
            catch (Exception ex)
            {
                // Any failure while choosing or applying the preset is logged, and the name
                // becomes "error" instead of propagating the exception.
                EventLog.TeltaNexLog.Log(0, 
                    EventLog.logType.ERROR, 
                    EventLog.logCategory.SDESIGNER, 
                    EventLog.logPriority.HIGH, 
                    System.DateTime.Now, 
                    "GenericSpeakerHelpers.LoadPreset", 
                    ex.ToString());
                name = "error";
            }

            var node = NodeCollectionManager.Instance.GetNodeByKey(ampNode.Key);
            bandpass.PresetInfo = new PresetInfo(node, ampChannel, name);
            // The associated bandpass receives the same PresetInfo object, not a copy made here.
            IBandpass otherBP = bandpass.AssociatedBandpass;
            if (otherBP != null)
                otherBP.PresetInfo = bandpass.PresetInfo;
        }

        /// <summary>
        /// First tries the band at the bandpass's own index. Otherwise it scans every band for a
        /// compatible record on this amplifier's product name, preferring one whose channel equals
        /// index + 1 and falling back to the first compatible one. Null means no band fits.
        /// </summary>
        private static ISpeakerPresetData FindCorrectPresetData(IBandpass bandpass, Node ampNode, IGenericSpeaker genSpeaker)
        {
            if (genSpeaker.Bands.Count > bandpass.Index)
            {
                var band = genSpeaker.Bands[bandpass.Index];
                var data = band.SpeakerPresetData(ampNode.ProductName);
                if (data != null && BandpassTypesTests.IsCompatible(band.Type, bandpass.Type))
                    return data;
            }

            // Search all bands for the matching channel
            var expectedChannel = bandpass.Index + 1;
            // With bandpass index 1 the expected channel is 2; if bands 0 and 2 both fit and only
            // band 2 has channel 2, band 2 is returned.
            ISpeakerPresetData retval = null;

            foreach (GenericSpeakerBand b in genSpeaker.Bands)
            {
                var data = b.SpeakerPresetData(ampNode.ProductName);
                if (data != null && BandpassTypesTests.IsCompatible(b.Type, bandpass.Type))
                {
                    if (retval == null)
                    {
                        retval = data;
                        if (data.Channel == expectedChannel)
                            return retval;
                    }
                    else if (data.Channel == expectedChannel)
                    {
                        return data;
                    }
                }
            }

            return retval;
        }

        private static void LoadPreset(ISpeakerPresetData data, Node amp, int ampCh)
        {
            try 
            {
                // The serialization culture is active while text values are converted back to
                // typed values.
                TeltaNexCulture.PushSerializationVenueCulture();

                foreach (var presetSvData in data.SVData)
                {
                    var sv = LookupStateVariable(amp, presetSvData, ampCh);
                    if (sv != null)
                    {
                        // The stored type number picks the conversion: base64 decoding for blob
                        // types, SVTypeConverter.Cast for the rest.
                        eSvValueTypes type = (eSvValueTypes)(byte)presetSvData.DataType;
                        if (type == eSvValueTypes.VT_BLOB || type == eSvValueTypes.VT_FOURBYTEBLOB)
                        {
                            byte[] blob = Convert.FromBase64String(presetSvData.StringValue);
                            sv.SetValue(null, blob);
                        }
                        else
                        {
                            // SADO-1483 Don't overwrite a valid password with the blank password in the preset.
                            // This means that to clear a password, the password MUST itself be cleared from the settingsSummary
                            // and not via Preset Data.
                            if (sv.Name.Equals("InternalPassword") && !String.IsNullOrEmpty(sv.Value.ToString()))
                                continue;

                            sv.SetValue(null, SVTypeConverter.Cast(type, presetSvData.StringValue));
                        }

                        // A skipped password value continues before this point, so it gets neither
                        // the notification nor the dirty flag.
                        sv.FireAppNotification(null, eSvChangeType.NOCHANGE);
                        sv.Flags |= SVFLAGS.STATE_TEXT_DIRTY;
                    }
                }
            }
            finally
            {
                TeltaNexCulture.PopVenueCulture();
            }
        }

        /// <summary>
        /// Resolves a stored value to the matching state variable for the requested amplifier
        /// channel. Values with object address 0 live on the node itself. Others are found in the
        /// first virtual device's objects.
        /// </summary>
        private static StateVariable LookupStateVariable(Node amp, IPresetSVData svData, int ampCh)
        {
            StateVariable sv;

            if (svData.ObjAddr == 0) 
            {
                sv = amp.NodeManager.StateVariables[svData.SVID];

                // The amplifier holds two channels in one Node,
                // which makes loading presets difficult
                if (sv.Name.StartsWith("Filter")) 
                {
                    // IDs in 5000–5274 move up by 280 for channel 2, so 5010 becomes 5290. The
                    // checks below always test the stored ID, never the remapped one.
                    if (svData.SVID >= 5000 && svData.SVID <= 5274 && ampCh == 2)
                        sv = amp.NodeManager.StateVariables[(ushort)(svData.SVID + 280)];
                    // 5560–5594 moves up by 40 for channel 2, for example 5570 to 5610. 5280–5554
                    // moves down by 280 for channel 1, and 5600–5634 moves down by 40 for channel
                    // 1.
                    if (svData.SVID >= 5560 && svData.SVID <= 5594)
                    {
                        if (ampCh == 2)
                            sv = amp.NodeManager.StateVariables[(ushort)(svData.SVID + 40)];
                    }
                    else if (svData.SVID >= 5280 && svData.SVID <= 5554)
                    {
                        if (ampCh == 1)
                            sv = amp.NodeManager.StateVariables[(ushort)(svData.SVID - 280)];
                    }
                    else if (svData.SVID >= 5600 && svData.SVID <= 5634)
                    {
                        if (ampCh == 1)
                            sv = amp.NodeManager.StateVariables[(ushort)(svData.SVID - 40)];
                    }

                }
                else if (sv.Name.StartsWith("Channel 1") && ampCh == 2)
                {
                    // "Channel 1" is nine characters, so "Channel 1 Gain" becomes "Channel 2
                    // Gain".
                    string newName = "Channel 2" + sv.Name.Substring(9);
                    sv = FindStateVariableByName(amp, newName);
                }
                else if (sv.Name.StartsWith("Channel 2") && ampCh == 1)
                {
                    string newName = "Channel 1" + sv.Name.Substring(9);
                    sv = FindStateVariableByName(amp, newName);
                }
            }
            else
            {
                // All the address info need not be saved, for example, the Filters for Ch1 need to be mapped to Ch2 if Ch2 is selected.
                FourByte objAddr = new Utilities.FourByte() { uval = svData.ObjAddr };
                // A non-zero b0 in the stored address is replaced by the target channel, while an
                // address whose b0 is 0 is used unchanged.
                if (objAddr.b0 != 0 && objAddr.b0 != ampCh)
                    objAddr.b0 = (byte)ampCh;

                Object obj = amp.VirtualDevices[0].Objects[objAddr.uval];
                // An address with no object on this amplifier makes the value be skipped by the
                // caller.
                if (obj == null)
                    return null;

                sv = obj.StateVariables[svData.SVID];
            }

            return sv;
        }

        /// <summary>
        /// Searches the node's state variables in ID order and returns the first whose name matches
        /// exactly.
        /// </summary>
        private static StateVariable FindStateVariableByName(Node amp, string name)
        {
            foreach (var sv in amp.NodeManager.StateVariables.IDOrderedCollection)
            {
                if (sv.Name == name)
                    return sv;
            }

            // Reaching here means no match; the assertion flags it and null is returned, so the
            // caller skips the value.
            TelnetLog.Assert(false);
            return null;
        }
    }
}
