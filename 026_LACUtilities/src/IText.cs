/*
 * Gives read and write access to a single text value.
 */
using System;

namespace LACUtilities
{
  public interface IText
  {
    String Text { get; set; }
  }
}
