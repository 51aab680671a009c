/*
 * Wraps a System.Drawing.PointF in a change-notifying object so each coordinate can be bound and
 * observed separately. Set assigns X and then Y through the property setters, raising one
 * PropertyChanged event for each coordinate that actually changed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace LACModel
{
	public class PointFModel : INotifyPropertyChanged
  {
		public PointFModel() { }

    private PointF point;

    #region observability hooks
    public event PropertyChangedEventHandler PropertyChanged;

    public virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    public float X
    {
      get { return point.X; }
      set
      {
        if (X == value) { return; }
        point.X = value;
        OnPropertyChanged(nameof(X));
      }
    }
    public float Y
    {
      get { return point.Y; }
      set
      {
        if (Y == value) { return; }
        point.Y = value;
        OnPropertyChanged(nameof(Y));
      }
    }

    /// <summary>
    /// Returns a copy of the struct, so changing the result neither alters this model nor raises
    /// events.
    /// </summary>
    public PointF Get() { return point; }
    public void Set(PointF pt) { X = pt.X; Y = pt.Y; }
    public void Set(float x, float y) { X = x; Y = y; }

  }
}
