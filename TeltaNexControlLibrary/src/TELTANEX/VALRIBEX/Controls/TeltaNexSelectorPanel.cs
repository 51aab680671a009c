using System;
using System.Linq;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>A panel of selector buttons, of which one (the selected channel) is on.</summary>
    public class TeltaNexSelectorPanel : TeltaNexPanel
    {
        private int _selected = -1;

        public event EventHandler SelectionChanged;

        /// <summary>Name of the graph whose channel this panel selects.</summary>
        public string GraphName { get; set; }

        /// <summary>The channel number of the button that is on.</summary>
        public int SelectedChannelNumber { get { return _selected; } }

        public int SelectedChannel
        {
            get { return _selected; }
            set
            {
                _selected = value;
                foreach (TeltaNexSelectorButton b in Controls.OfType<TeltaNexSelectorButton>()) b.State = b.ChannelNumber == value;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
