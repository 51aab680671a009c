/*
 * Creates on-screen keypad windows either from plain text with optional custom units or bound to a
 * state variable.
 */
using System.Windows;
using Foundation;
using Foundation.Interfaces;
using PMComponents.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace PMShell
{
public class OnScreenKeypadFactory : IOnScreenKeypadFactory
{

    public Window CreateOnScreenKeypad(string text, bool isAlphaNumericKeypad, params string[] customUnits)
    {
        return new OnScreenKeypad(text, isAlphaNumericKeypad, customUnits);
    }

    public Window CreateOnScreenKeypad(object svObject, string initValue, string unitString, bool displayUnits = true, bool isInteger = false)
    {
        // Get a numeric value from the node's Value page.
        if (svObject is StateVariable)
        {
            StateVariable sv = (StateVariable) svObject;
            return new OnScreenKeypad(sv, initValue, unitString, displayUnits, isInteger);
        }
        // Any other object logs a failure and yields an empty new Window instead of null, so
        // callers always receive a window.
        TelnetLog.Fail("svObject is not of StateVariable type. Keypad cannot be created");
        return new Window();
    }
}
}
