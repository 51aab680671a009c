using System;
using System.Windows.Forms;

namespace LACUtilities
{
  public class BaseMessageBox
  {
    #region STATIC Show Methods
    /// <summary>
    /// Same arguments as Show without the parent, so a replacement serves both overloads.
    /// </summary>
    public delegate DialogResult AlternateShow(String Label, String Title, MessageBoxButtons? buttons, MessageBoxIcon? icon, MessageBoxDefaultButton? defaultButton);
    /// <summary>
    /// Once assigned, this receives every Show call. The parent passed to the second overload is
    /// not handed on.
    /// </summary>
    public static AlternateShow AlternateShowMethod;
    /// <summary>
    ///   Class that mirrors the winforms MessageBox class for ease of use, that can be shown with a parent override
    /// <para>Both Show functions shall use this static method, unless the AlternateShow method is defined, in which case, the AlternateShowMethod is called.</para>
    /// </summary>
    /// <param name="Label">string variable for the message (same as winforms MessageBox class).</param>
    /// <param name="Title">string variable for the Title of the message box (same as winforms MessageBox class).</param>
    /// <param name="buttons">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <param name="icon">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <param name="defaultButton">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <returns>the dialog result returned from the corresponding Show method call.</returns>
    public static DialogResult Show(String Label, String Title = "", MessageBoxButtons? buttons = null, MessageBoxIcon? icon = null, MessageBoxDefaultButton? defaultButton = null)
    {
      if (AlternateShowMethod != null)
        return AlternateShowMethod(Label, Title, buttons, icon, defaultButton);
      // The checks run from the most arguments to the fewest. Each branch reads the arguments
      // listed before it with .Value, so a default button needs both buttons and an icon, and an
      // icon needs buttons.
      if (defaultButton != null)
        return MessageBox.Show(Label, Title, buttons.Value, icon.Value, defaultButton.Value);
      if (icon != null)
        return MessageBox.Show(Label, Title, buttons.Value, icon.Value);
      if (buttons != null)
        return MessageBox.Show(Label, Title, buttons.Value);
      // With no options given, the text and title overload shows the platform default OK button
      // without an icon.
      return MessageBox.Show(Label, Title);
    }
    /// <summary>
    ///   Class that mirrors the winforms MessageBox class for ease of use, that can be shown with a parent override
    /// <para>Both Show functions shall use this static method, unless the AlternateShow method is defined, in which case, the AlternateShowMethod is called.</para>
    /// </summary>
    /// <param name="parent">Control that will be treated as the parent for the message box.</param>
    /// <param name="Label">string variable for the message (same as winforms MessageBox class).</param>
    /// <param name="Title">string variable for the Title of the message box (same as winforms MessageBox class).</param>
    /// <param name="buttons">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <param name="icon">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <param name="defaultButton">if null default value, is provided, will use the corresponding winforms MessageBox.Show overload method, otherwise will use the provided enum to do a Show method overload.</param>
    /// <returns>the dialog result returned from the corresponding Show method call.</returns>
    public static DialogResult Show(Control parent, String Label, String Title = "", MessageBoxButtons? buttons = null, MessageBoxIcon? icon = null, MessageBoxDefaultButton? defaultButton = null)
    {
      // The parent control is dropped here.
      if (AlternateShowMethod != null)
        return AlternateShowMethod(Label, Title, buttons, icon, defaultButton);
      // The same argument rules as the overload without a parent apply, and the parent is passed
      // to every MessageBox call.
      if (defaultButton != null)
        return MessageBox.Show(parent, Label, Title, buttons.Value, icon.Value, defaultButton.Value);
      if (icon != null)
        return MessageBox.Show(parent, Label, Title, buttons.Value, icon.Value);
      if (buttons != null)
        return MessageBox.Show(parent, Label, Title, buttons.Value);
      return MessageBox.Show(parent, Label, Title);
    }
    #endregion
  }
}
