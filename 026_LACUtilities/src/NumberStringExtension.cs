using System;
using System.Linq;

namespace LACUtilities
{
  public static class NumberStringExtension
  {
    /// <summary>
    /// The number at the start of the text without the units after it: "12.5 dB" gives "12.5".
    /// </summary>
    public static String NumberStringWithoutUnits(this String value)
    {
      var format = Local.CultureNumberProvider.NumberFormat;
      var number = new String(value.Trim().TakeWhile(c => Char.IsDigit(c) || c == '-' || c == '+' ||
        format.NumberDecimalSeparator.Contains(c) || format.NumberGroupSeparator.Contains(c)).ToArray());
      return number.Trim();
    }
  }
}
