using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Foundation;
using Foundation.Interfaces;

namespace Components
{
    /// <summary>
    /// Shows its primary state variable's value as text (in the variable's own unit).
    /// </summary>
    public class QTextViewModel : QMultiParameterViewModel
    {
        private string _text;
        private double _fontSize = 12;
        private FontWeight _fontWeight;

        public QTextViewModel(IQMultiParameterModel model) : base(model)
        {
        }

        [Browsable(false)]
        public virtual string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged("Text");
            }
        }

        [Browsable(false)]
        public Brush Foreground { get; set; }

        [Browsable(false)]
        public Brush Background { get; set; }

        /// <summary>Shows the text in its own colours even while the device is in alert.</summary>
        [Browsable(false)]
        public bool OverrideAlert { get; set; }

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; OnPropertyChanged("FontSize"); }
        }

        public FontWeight FontWeight
        {
            get { return _fontWeight; }
            set { _fontWeight = value; OnPropertyChanged("FontWeight"); }
        }

        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.Value && Primary != null && Primary.SV != null)
                Text = Primary.SV.GetUnitString();
            AssessMixedState();
        }
    }
}
