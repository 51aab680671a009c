/*
 * Presents a string model as editable text with an optional unit suffix and a color. Value, Text
 * and UserText all read the model value with Units appended, while Text and UserText write through
 * the inherited Value setter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LACUtilities;

namespace LACUtilities
{
  public class TextVM : ValueVM<String>, IText, IValidateString
  {
    public override string Value { get { return (Units != null && Units.Length > 0) ? _model.Value + Units : _model.Value; }}
    public String Text { get { return Value; } set { if (String.Equals(Text, value, StringComparison.Ordinal)) return; Value = value; OnPropertyChanged("Text"); } }
    public String UserText { get { return Value; } set { if (String.Equals(UserText, value, StringComparison.Ordinal)) return; Value = value; OnPropertyChanged("UserText"); } }
    public TextVM (IBaseInterface<String> model) : base(model) { }
    private String _units;
    /// <summary>
    /// Value is raised too because the shown text includes the units.
    /// </summary>
    public String Units { get { return _units; } set { if (string.Equals(_units, value, StringComparison.Ordinal)) return; _units = value; OnPropertyChanged("Value"); OnPropertyChanged("Units"); } }
    private Color _color= Color.Black;
    public Color Color { get { return _color; } set { if (EqualityComparer<Color>.Default.Equals(_color, value)) return; _color = value; OnPropertyChanged("Color"); } }
    private Func<TextVM, String, Boolean> _leave;
    public Func<TextVM, String, Boolean> Leave { get { return _leave; } set { if (Equals(_leave, value)) return; _leave = value; OnPropertyChanged("Leave"); } }
    public Boolean Validate(String newValue)
    {
      // If Units is " dB", input "3 dB" is first passed through NumberStringWithoutUnits; Leave
      // may then veto the value, and with no Leave set every value is accepted.
      if (Units?.Length > 0 && newValue.Contains(Units))
        newValue = newValue.NumberStringWithoutUnits();
      if (Leave == null || Leave(this, newValue))
      { Value = newValue; return true; }
      return false;
    }
  }
}
