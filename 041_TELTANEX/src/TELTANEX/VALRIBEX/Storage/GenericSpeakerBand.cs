/*
 * Keeps, for one speaker band, a preset record per amplifier model name, tracks which record is
 * active, and saves and restores all of it as XML. Callers register models with AddAmplifier and
 * select one with UpdateActivePreset. The browse command then writes a checked preset file path
 * and model into whichever record is active. Each SpeakerPresetData record holds a file, a model,
 * a channel and a list of PresetSVData values. Those values are filled from outside this class and
 * are written out and read back by ToXml and FromXml.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Utilities;
using Foundation.Interfaces;
using System;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Foundation;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Storage
{
    public class GenericSpeakerBand : NotificationBase, IGenericSpeakerBand, ILinqXml
    {
        /// <summary>
        /// These two strings are the accepted values of SpeakerPresetData.PresetModel, and
        /// ValidPresetFile pairs each one with a preset ClassID.
        /// </summary>
        public const string ITECH_HD_MODEL_NAME = "I-Tech HD Series";
        public const string ITECH_FOUR_CHANNEL_MODEL_NAME = "I-Tech 4x3500HD";

        /// <summary>
        /// The band starts with no registered models, and its active preset is a fresh record that
        /// is not in PresetFiles until UpdateActivePreset replaces it.
        /// </summary>
        public GenericSpeakerBand(string name)
        {
            _name = name;
            _type = BandpassChannelTypes.Any;
            _presetFiles = new Dictionary<string, ISpeakerPresetData>();
            _currentPreset = new SpeakerPresetData();
        }

        public Dictionary<string, ISpeakerPresetData> PresetFiles
        {
            get { return _presetFiles; }
        }

        public string Name
        {
            get { return _name; }
        }

        public BandpassChannelTypes Type
        {
            get { return _type; }
            set
            {
                _type = value;
                this.OnPropertyChanged(o => o.Type);
            }
        }

        public ISpeakerPresetData CurrentPreset
        {
            get { return _currentPreset; }
        }

        public bool HasValidPresetData
        {
            // Needs both a non-zero channel and a non-empty file path; a new record has channel 1
            // and an empty file, so it is not yet valid.
            get { return _currentPreset.Channel != 0 && String.IsNullOrEmpty(_currentPreset.File) == false; }
        }

        /// <summary>
        /// Chooses the channel list from the active model: an empty model gives {1}, the
        /// four-channel model gives {1,2,3,4}, and any other model gives {1,2}.
        /// </summary>
        public IList<int> DefaultChannels
        {
            get
            {
                if (string.IsNullOrEmpty(_currentPreset.PresetModel))
                    return new List<int>() { 1 };
                else if (_currentPreset.PresetModel.Equals(GenericSpeakerBand.ITECH_FOUR_CHANNEL_MODEL_NAME))
                    return new List<int>() { 1, 2, 3, 4 };
                else
                    return new List<int>() { 1, 2 };
            }
        }

        public System.Windows.Input.ICommand BrowseForFileCommand
        {
            // Each read of the property builds a new RelayCommand.
            get { return new RelayCommand(o => OnBrowseForFile()); }
        }

        /// <summary>
        /// Finds the model key by searching PresetFiles for the entry whose value is the active
        /// preset object itself. It then offers only preset files for that model and either stores
        /// the chosen file or clears the record when the check fails.
        /// </summary>
        private void OnBrowseForFile()
        {
            // The lookup matches by reference, so it gives null while the active preset is still
            // the one made by the constructor.
            string ampModel = _presetFiles.Where(pair => pair.Value == _currentPreset)
                .Select(pair => pair.Key)
                .FirstOrDefault();

            TelnetLog.Assert(ampModel != null);
            string filter = ampModel == ITECH_FOUR_CHANNEL_MODEL_NAME ? "Presets|*.I-Tech 4x3500HD.preset" : "Presets|*.I-Tech HD Series.preset";
            var dlg = new OpenFileDialog { Filter = filter, Title = "Select a Preset File" };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (ValidPresetFile(dlg.FileName, ampModel))
                {
                    _currentPreset.File = dlg.FileName;
                    _currentPreset.PresetModel = ampModel;
                    this.OnPropertyChanged(o => o.DefaultChannels);
                }
                else
                {
                    // A rejected file also clears the model, so DefaultChannels falls back to {1}.
                    _currentPreset.File = "";
                    _currentPreset.PresetModel = string.Empty;
                    this.OnPropertyChanged(o => o.DefaultChannels);
                    WPFMessageBox.Show("Invalid Preset File");
                }
            }
        }

        /// <summary>
        /// Accepts a file only when the first element named "Preset" has a ClassID matching the
        /// model: 140 for the four-channel model, 76 for HD Series. Any other first Preset, a file
        /// with none, or any read or parse exception gives false.
        /// </summary>
        private bool ValidPresetFile(string filename, string model)
        {
            using (XmlTextReader reader = new XmlTextReader(filename))
            {
                try
                {
                    while (reader.Read())
                    {
                        if (reader.Name == "Preset")
                        {
                            // A missing ClassID attribute converts to 0, which matches neither
                            // model.
                            ushort classID = Convert.ToUInt16(reader.GetAttribute("ClassID"));
                            if ((model == ITECH_FOUR_CHANNEL_MODEL_NAME && classID == 140) ||
                              (model == ITECH_HD_MODEL_NAME && classID == 76))
                                return true;
                            else
                                break;
                        }
                    }
                    reader.Close();
                }
                catch { } // I don't care what caused the error.  If it didn't finish reading a valid file, we're out
            }
            return false;
        }

        /// <summary>
        /// Dictionary.Add throws if the model is already registered.
        /// </summary>
        public void AddAmplifier(string ampModel)
        {
            _presetFiles.Add(ampModel, new SpeakerPresetData());
        }

        public void RemoveAmplifier(string ampModel)
        {
            _presetFiles.Remove(ampModel);
        }

        /// <summary>
        /// The indexer throws if the model was never added; listeners are told about both the
        /// record and the channel list, since DefaultChannels depends on the record's model.
        /// </summary>
        public void UpdateActivePreset(string ampModel)
        {
            _currentPreset = _presetFiles[ampModel];
            this.OnPropertyChanged(o => o.CurrentPreset);
            this.OnPropertyChanged(o => o.DefaultChannels);
        }

        /// <summary>
        /// Unlike UpdateActivePreset, an unknown model yields null rather than an exception.
        /// </summary>
        public ISpeakerPresetData SpeakerPresetData(string ampModel)
        {
            // translate the model name into I-Tech 4x3500HD something else different for the class id 140
            if (ampModel == "I-Tech 4x3500 HD")
                ampModel = ITECH_FOUR_CHANNEL_MODEL_NAME;

            if (_presetFiles.ContainsKey(ampModel))
                return _presetFiles[ampModel];

            return null;
        }

        public Dictionary<string, ISpeakerPresetData> PresetDataDictionary
        {
            get { return _presetFiles; }
        }


        /// <summary>
        /// Writes the same element tree that the parameterless ToXml builds.
        /// </summary>
        public void ToXml(XmlTextWriter w)
        {
            XElement e = ToXml();
            e.WriteTo(w);
        }

        /// <summary>
        /// Produces a genericSpeakerBand element with name and type attributes. Under it goes one
        /// speakerPresetData child per model, carrying amplifier, file, presetModel and channel
        /// attributes, with an SV child for each stored value.
        /// </summary>
        public XElement ToXml()
        {
            XElement root = new XElement("genericSpeakerBand");

            root.Add(new XAttribute("name", this.Name));
            root.Add(new XAttribute("type", this.Type.ToString()));
            foreach (var item in _presetFiles)
            {
                XElement child = new XElement("speakerPresetData");
                child.Add(new XAttribute("amplifier", item.Key));
                child.Add(new XAttribute("file", item.Value.File));
                child.Add(new XAttribute("presetModel", item.Value.PresetModel));
                child.Add(new XAttribute("channel", item.Value.Channel));

                foreach (PresetSVData data in item.Value.SVData)
                {
                    XElement sv = new XElement("SV");
                    sv.Add(new XAttribute("Obj", data.ObjAddr));
                    sv.Add(new XAttribute("SVID", data.SVID));
                    sv.Add(new XAttribute("Type", data.DataType));
                    // Null characters are stripped so the saved text holds none; FromXml strips
                    // them again when reading.
                    var stringValue = data.StringValue.Replace("\0", string.Empty);
                    sv.Add(new XAttribute("Value", stringValue));
                    child.Add(sv);
                }

                root.Add(child);
            }

            return root;
        }

        /// <summary>
        /// Replaces the name, the type and the whole preset dictionary. A missing name or type
        /// attribute, an unknown type name, or an SV element lacking Obj, SVID, Type or Value makes
        /// this throw.
        /// </summary>
        public void FromXml(XElement r)
        {
            _name = r.Attribute("name").Value;
            _type = (BandpassChannelTypes)(Enum.Parse(typeof(BandpassChannelTypes), r.Attribute("type").Value));

            _presetFiles = new Dictionary<string, ISpeakerPresetData>();

            foreach (XElement child in r.Elements("speakerPresetData"))
            {
                var data = new SpeakerPresetData();

                var xFile = child.Attribute("file");
                if (xFile != null)
                    data.File = xFile.Value;

                var xModel = child.Attribute("presetModel");
                if (xModel != null)
                    data.PresetModel = xModel.Value;

                var xChannel = child.Attribute("channel");
                if (xChannel != null)
                    data.Channel = Convert.ToInt32(xChannel.Value);

                // A speakerPresetData element with no amplifier attribute is still parsed, but its
                // record is not kept in the dictionary.
                var xAmp = child.Attribute("amplifier");
                if (xAmp != null)
                {
                    string ampModel = xAmp.Value;
                    _presetFiles.Add(ampModel, data);
                }

                foreach (XElement svElement in child.Elements("SV"))
                {
                    var svData = new PresetSVData()
                    {
                        ObjAddr = Convert.ToUInt32(svElement.Attribute("Obj").Value),
                        SVID = Convert.ToUInt16(svElement.Attribute("SVID").Value),
                        DataType = Convert.ToInt32(svElement.Attribute("Type").Value)
                    };
                    var stringValue = svElement.Attribute("Value").Value;
                    svData.StringValue = stringValue.Replace("\0", string.Empty);
                    data.SVData.Add(svData);
                }

            }
        }

        private string _name;
        private BandpassChannelTypes _type;
        /// <summary>
        /// Maps an amplifier model name to its preset record; serialized in insertion order.
        /// </summary>
        private Dictionary<string, ISpeakerPresetData> _presetFiles;
        /// <summary>
        /// Points either at the constructor's placeholder or at a record from _presetFiles selected
        /// by UpdateActivePreset.
        /// </summary>
        private ISpeakerPresetData _currentPreset;
    }

    /// <summary>
    /// Holds one model's preset choice and raises change notifications for file, model and channel.
    /// </summary>
    public class SpeakerPresetData : NotificationBase, ISpeakerPresetData
        {
            private string _file = string.Empty;
            private string _presetModel = string.Empty;
            /// <summary>
            /// Channel starts at 1, so a new record fails HasValidPresetData only because its file
            /// is empty.
            /// </summary>
            private int _channel = 1;
            private readonly List<IPresetSVData> _svData = new List<IPresetSVData>();

            public string File
            {
                get { return _file; }
                set
                {
                    _file = value;
                    this.OnPropertyChanged(o => o.File);
                }
            }

            public string PresetModel
            {
                get { return _presetModel; }
                // Values other than the two model constants or an empty string are ignored without
                // error, and a notification is raised only on an actual change.
                set
                {
                    if (value.Equals(GenericSpeakerBand.ITECH_FOUR_CHANNEL_MODEL_NAME)
                        || value.Equals(GenericSpeakerBand.ITECH_HD_MODEL_NAME)
                        || string.IsNullOrEmpty(value))
                    { 
                        if (!value.Equals(_presetModel))
                        {
                            _presetModel = value;
                            this.OnPropertyChanged(o => o.PresetModel);
                        }
                    }
                }
            }

            public int Channel
            {
                get { return _channel; }
                set
                {
                    _channel = value;
                    this.OnPropertyChanged(o => o.Channel);
                }
            }

            public List<IPresetSVData> SVData
            {
                // The list is exposed directly; callers add to it in place.
                get { return _svData; }
            }
        }

        /// <summary>
        /// StringValue holds base64 text for blob state variables and plain text for other types.
        /// </summary>
        public class PresetSVData : IPresetSVData
        {
            public uint ObjAddr { get; set; }
            public ushort SVID { get; set; }
            public int DataType { get; set; }
            public string StringValue { get; set; }
        }
}
