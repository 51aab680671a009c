namespace LACUtilities
{
  /// <summary>
  /// Shows one model value; a change of the model is raised as a change of Value.
  /// </summary>
  public class ValueVM<T> : BaseVM
  {
    protected IBaseInterface<T> _model;
    public virtual T Value { get { return _model.Value; } set { if (Equals(_model.Value, value)) return; _model.Value = value; OnPropertyChanged("Value"); } }
    public ValueVM(IBaseInterface<T> model)
    {
      _model = model;
      _model.PropertyChanged += (o, e) => OnPropertyChanged("Value");
    }
  }
}
