/*
 * Identifies one preset by its panel id and preset number, and gives it value equality on that
 * pair. Panel and preset names are not stored; they are looked up through PanelPreset each time
 * they are read. The string form comes from PresetCollection.ToKey.
 */
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    public class PresetDescriptor
    {
        private FormId _panelId;

        private int _presetNumber;

        public PresetDescriptor(FormId panelId, int presetNumber)
        {
            _panelId = panelId;
            _presetNumber = presetNumber;
        }

        /// <summary>
        /// The name is turned into an id at once, so only the id is stored.
        /// </summary>
        public PresetDescriptor(string panelName, int presetNumber)
        {
            _panelId = PanelPreset.PanelIdFromName(panelName);
            _presetNumber = presetNumber;
        }

        public override string ToString()
        {
            return PresetCollection.ToKey(_panelId, _presetNumber);
        }

        /// <summary>
        /// Returns false for null, for other types, or when either the panel id or the preset
        /// number differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retval = false;

            PresetDescriptor descriptor = obj as PresetDescriptor;

            if (descriptor != null && _panelId == descriptor.PanelId  && _presetNumber == descriptor.PresetNumber)
            {
                retval = true;
            }

            return retval;
        }

        public override int GetHashCode()
        {
            // Hash of the number's text followed by the id's text, so objects that are equal get
            // equal hashes.
            string s = this._presetNumber.ToString() + this._panelId.ToString();
            
            return s.GetHashCode();
        }

        public FormId PanelId
        {
            get { return _panelId; }
            set { _panelId = value; }
        }

        public string PanelName
        {
            get { return PanelPreset.PanelNameFromId(_panelId); }
            set { _panelId = PanelPreset.PanelIdFromName(value); }
        }

        public int PresetNumber
        {
            get { return _presetNumber; }
            set { _presetNumber = value; }
        }

        public string PresetName
        {
            // Has no setter; it is recomputed on each read from the current id and number.
            get { return PanelPreset.PresetNameFromNumber(_panelId, _presetNumber); }
        }
    }
}
