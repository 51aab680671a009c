using System.Windows;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.WPFControls;

namespace Components.ViewModels
{
  //  Have QCombo Implement the following interfaces in order to get them for free in Discrete LIst Control
  //
  //  ISimpleObject
  //  IQSurfaceControlViewModel
  // all the rest are implemented by ISimpleObject, automatically



  public partial class QComboViewModel : QListViewModel, IQSurfaceControlViewModel
  {

    /// <summary>
    /// Starts out as this instance; the setter makes the wrapped view model point back here through
    /// Wrapper.
    /// </summary>
    IQViewModel _wrappedQViewModel;

    public QComboViewModel(IQMultiParameterModel model) : base(model)
    {
      this.WrappedQViewModel = this;
    }

    public IQViewModel WrappedQViewModel
    {
      get { return _wrappedQViewModel; }
      set
      {
        _wrappedQViewModel = value;
        // A null value is stored as is and leaves no Wrapper link.
        if (value != null) _wrappedQViewModel.Wrapper = this;
      }
    }

    public double SurfaceScale { get; set; }

    #region ISelectable Implementation

    /// <summary>
    /// Plain auto-properties with no change notification, so bindings are not told when these
    /// values change.
    /// </summary>
    public bool IsSelected { get; set; }

    #endregion

    #region IVisible

    public bool IsVisible { get; set; }
    public int ZIndex { get; set; }

    #endregion
  }
}
