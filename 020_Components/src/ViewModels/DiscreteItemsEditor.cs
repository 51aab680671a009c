/*
 * A property-grid editor that opens a modal NewDiscreteEditor dialog on the edited object, cast to
 * IDiscreteItemCollection, and returns the incoming value unchanged. The dialog works on the
 * collection itself rather than on the value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Components.Views;
using TELTANEX.VALRIBEX.WPFControls;
using Microsoft.Win32;
using Components.Interfaces;

namespace Components.ViewModels
{
  public class DiscreteItemsEditor : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      // If the instance does not implement IDiscreteItemCollection, the `as` cast hands the dialog
      // null.
      NewDiscreteEditor editor = new NewDiscreteEditor(context.Instance as IDiscreteItemCollection);

      editor.ShowDialog();

      return value;
    }
  }
}
