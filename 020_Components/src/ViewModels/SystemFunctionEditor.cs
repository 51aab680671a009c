using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Controls;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.SystemControlFunctions;

namespace Components.ViewModels
{
  /// <summary>
  /// Property-grid editor that opens the system function list in a modal form.
  /// </summary>
  public class SystemFunctionEditor : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {


      List<SystemFunction> systemFunctionList = value as List<SystemFunction>;
      // Values that are not a List<SystemFunction> pass through untouched.
      if (systemFunctionList == null)
        return value;

      bool isForButtonControl = false;
      //use the modification page if our object is a DDS Q Button Control.
      //Exactly two items get the new modification page, anything else uses the original SystemFunctionForm.
      QButtonViewModel vmObjectContext = context.Instance as QButtonViewModel;
      // Only a QButtonViewModel with exactly two items gets the button layout of the form; every
      // other case uses the default.
      if (vmObjectContext != null && vmObjectContext.Items.Count == 2)
      {
        isForButtonControl = true;
      }

      SystemFunctionForm systemFunctionEditFormLocal = new SystemFunctionForm(systemFunctionList, isForButtonControl, (TeltaNexControl)null);
      if (systemFunctionEditFormLocal.ShowDialog() == DialogResult.OK)
        value = systemFunctionEditFormLocal.FunctionList;
      return value;
    }
  }
}
