using System.Collections;
using System.Collections.Generic;
using Foundation;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A preset of a control panel: a number and name, and the state variable values (by
    /// address and id) it recalls.
    /// </summary>
    public class PanelPreset : IEnumerable
    {
        public class PresetItem
        {
            public IQNetAddress Address;
            public ushort NodeClassID;
            public ushort SVID;
            public ushort SVClassID;
            public object Value;
            public eSvValueTypes DataType;
        }

        private readonly List<PresetItem> _items = new List<PresetItem>();

        public PanelPreset(FormId panelId, int number, string name)
        {
            PanelId = panelId;
            Number = number;
            Name = name;
        }

        public FormId PanelId { get; private set; }

        public int Number { get; private set; }

        public string Name { get; set; }

        public void AddItem(IQNetAddress address, ushort nodeClassID, ushort svID, ushort svClassID, object value, eSvValueTypes dataType)
        {
            _items.Add(new PresetItem { Address = address, NodeClassID = nodeClassID, SVID = svID, SVClassID = svClassID, Value = value, DataType = dataType });
        }

        /// <summary>The panel id of a panel name (the id's text form).</summary>
        public static FormId PanelIdFromName(string name)
        {
            return FormId.Parse(name);
        }

        public static string PanelNameFromId(FormId panelId)
        {
            return panelId.ToString();
        }

        /// <summary>The name a preset shows: its panel's name and its number.</summary>
        public static string PresetNameFromNumber(FormId panelId, int presetNumber)
        {
            return PanelNameFromId(panelId) + " " + presetNumber;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
