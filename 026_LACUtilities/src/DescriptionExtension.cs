using System;
using System.ComponentModel;

namespace LACUtilities
{
  public static class DescriptionExtension
  {
    /// <summary>
    /// An enum member's [Description] text, else its name; any other value's ToString; null gives "".
    /// </summary>
    public static String GetDescription<T>(this T value)
    {
      if (value == null) return String.Empty;
      var enumValue = value as Enum;
      if (enumValue != null)
      {
        var field = enumValue.GetType().GetField(enumValue.ToString());
        var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes != null && attributes.Length > 0)
          return attributes[0].Description;
      }
      return value.ToString();
    }
  }
}
