using Foundation;

namespace TELTANEX.VELROVEL.Storage
{
    #region PresetItemFormat
    /// <summary>
    /// Preset item represents one preset. It's used with PresetContainer.
    /// </summary>
    public class PresetItem : Foundation.Interfaces.VELROVEL.IPresetItem
    {
        #region Fields
        string _name;
        int _svValue;
        bool _selected;
        Foundation.enumTsmiType _tsmiType;
        #endregion //Fields

        #region Constructor
        /// <summary>
        /// Creates PresetItem instance.
        /// </summary>
        /// <param name="name">Name to display</param>
        /// <param name="svValue">Preset value</param>
        public PresetItem(string name, int svValue, Foundation.enumTsmiType tsmiType)
        {
            _name = name;
            _svValue = svValue;
            _tsmiType = tsmiType;
        }//ctor()

        /// <summary>
        /// Entry with no preset value of its own; SVValue is set to -2 so it can be told apart from
        /// a real preset value.
        /// </summary>
        public PresetItem(string name, Foundation.enumTsmiType tsmiType)
        {
            _name = name;
            // Callers can test SVValue against -2 to detect entries built without a value.
            _svValue = -2;
            _tsmiType = tsmiType;
        }
        #endregion //Constructor

        #region Properties
        /// <summary>
        /// Gets or sets svValue
        /// </summary>
        public int SVValue
        {
            get { return _svValue; }
            set { _svValue = value; }
        }//SVValue

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }//Name

        /// <summary>
        /// Gets or sets Selected.
        /// </summary>
        public bool Selected
        {
            // Not set by either constructor, so it starts false.
            get { return _selected; }
            set { _selected = value; }
        }//Selected

        /// <summary>
        /// Carries the kind of menu entry given at construction; it can be changed later.
        /// </summary>
        public Foundation.enumTsmiType TsmiType
        {
            get { return _tsmiType; }
            set { _tsmiType = value; }
        }
        #endregion //Properties
        
        #region Other
        /// <summary>
        /// Gets string represantation of PresetItem. It's used to represent a Preset at GUI.
        /// </summary>
        public override string ToString()
        {
            // A GUI list shows Name as the item text, so a null or empty name shows as a blank
            // row.
            return _name;
        }//ToString() 
        #endregion //Other
    }//class:PresetItem
    #endregion PresetItem
}
