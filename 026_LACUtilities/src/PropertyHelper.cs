using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace LACUtilities
{
  public static class PropertyHelper
  {
    //copy only if it can read AND write properties. 
    public static void CopyFrom<T>(this T dest, T src)
    {
      //if you need anything more sophisticated, look at AutoMapper. Otherwise, use this simple function. 
      foreach (var p in typeof(T).GetProperties().Where(x => x.CanRead && x.CanWrite).ToList())
      {
        var v = p.GetValue(src, null);
        p.SetValue(dest, v, null);
      }
    }
    public static void CopyPropertiesFrom<T>(this T dest, T src, List<string> properties)
    {
      //if you need anything more sophisticated, look at AutoMapper. Otherwise, use this simple function. 
      foreach (var p in typeof(T).GetProperties().Where(c => c.CanRead && c.CanWrite).Where(x => properties.Contains(x.Name)).ToList())
      {
        var v = p.GetValue(src, null);
        p.SetValue(dest, v, null);
      }
    }
    public static List<string> DifferingProperties<T>(this T dest, T src)
    {
      // Names of the read-write properties whose values differ between the two objects.
      return typeof(T).GetProperties().Where(x => x.CanRead && x.CanWrite).ToList().Where(p => !IsEqual(p.GetValue(src, null), p.GetValue(dest, null))).Select(p => p.Name).ToList();
    }
    public static bool IsEqual(this Object src, Object dest)
    {
      // Two nulls are equal. A null src never equals a non-null dest.
      return ReferenceEquals(src, dest) || (src != null && src.Equals(dest));
    }
  }
}
