/*
 * Factory contract returning keypad Window instances, built either from plain text and optional
 * custom units or from an object with an initial value and unit options.
 */
using System.Windows;

namespace Foundation.Interfaces
{
    public interface IOnScreenKeypadFactory
    {
        Window CreateOnScreenKeypad(string text, bool isAlphaNumericKeypad, params string[] customUnits);

        Window CreateOnScreenKeypad(object svObject, string initValue, string unitString, bool displayUnits = true, bool isInteger = false);
    }
}
