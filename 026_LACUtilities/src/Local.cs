using System;
using System.Globalization;

namespace LACUtilities
{
	public static class Local
	{
    /// <summary>
    /// Setting this changes the current thread's culture, not a private copy.
    /// </summary>
    public static CultureInfo CultureNumberProvider { get { return CultureInfo.CurrentCulture;  } set { CultureInfo.CurrentCulture = value; } }
    public static float parseUIFloat(this string src) { return (float)Convert.ToDouble(src); }
    public static int parseUIInt(this string src) { return Convert.ToInt32(src, CultureNumberProvider); }
    public static string ToUIString(this float src) { return src.ToString(CultureNumberProvider); }
    public static string ToInvariantString(this float src) { return src.ToString(CultureInfo.InvariantCulture); }

    public static string convertCulturesForFloatString(string src, CultureInfo inputProvider, CultureInfo outputProvider)
    {
      // the following happens: in german, a decimal is "," and there is no group separator
      // in english, the decimal is "." and the group separator is ","
      // we need to take the string, convert it to a number using the input provider,
      // then convert it back to a string using the output provider
      if ((inputProvider.NumberFormat.NumberDecimalSeparator == outputProvider.NumberFormat.NumberDecimalSeparator) &&
          (inputProvider.NumberFormat.NumberGroupSeparator == outputProvider.NumberFormat.NumberGroupSeparator))
        return src;        // they are the same, no conversion is needed

      // Text with neither separator, such as "12", is returned unchanged. So is text that fails to
      // parse. For example "1,5" read as de-DE and written as en-US becomes "1.5".
      if (src.Contains(inputProvider.NumberFormat.NumberDecimalSeparator) || src.Contains(inputProvider.NumberFormat.NumberGroupSeparator))
      {
        float result;
        if (float.TryParse(src, NumberStyles.Number, inputProvider, out result))  // it is a valid string in the given format
          src = result.ToString(outputProvider);
      }
      return src;
    }
    //UI is English, LI server is English, XML saves Invariant. 
    public static string ToUIString(this String value)
    {
      String result = value;
      try
      {
        // Invariant (from XML) is always "." for the decimal. If we have "." then convert with invariant.
        if (value.Contains(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator))
          result = float.Parse(value, CultureInfo.InvariantCulture).ToString(CultureNumberProvider);
        else //if LI input server just send manually typed decimal with ",". 
          result = value;
      }
      catch
      {
        // Null or unparseable text comes back unchanged.
        result = value;
      }
      return result;
    }
	}
}
