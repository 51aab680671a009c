using System;

namespace LACUtilities
{
  /// <summary>
  /// Accepts or refuses text the user typed; true when it was taken.
  /// </summary>
  public interface IValidateString
  {
    Boolean Validate(String newValue);
  }
}
