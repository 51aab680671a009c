using Components.ViewModels;
using Foundation.Interfaces;

namespace Components
{
    /// <summary>
    /// An indicator (LED) showing the discrete item, usually a colour, for its state variable's
    /// value.
    /// </summary>
    public class QIndicatorViewModel : QDiscreteViewModel
    {
        public QIndicatorViewModel(IQMultiParameterModel model) : base(model)
        {
        }
    }
}
