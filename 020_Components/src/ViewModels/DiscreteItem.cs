/*
 * Holds one entry of a discrete list: a numeric Value and any Display object, each marked with a
 * grid column width, template and position. The default constructor gives a null display and a
 * value of zero.
 */
using Foundation.Interfaces;
using Components.Views;

using Caliburn.Micro;




namespace Components.ViewModels
{
  public class DiscreteItem : IBlockMouseCapture
  {

    [GridViewColumnInfo(Width=100, ColumnTemplate="ValueTemplate", Position=0)]
    public virtual double Value { get; set; }

    [GridViewColumnInfo(Width = 100, ColumnTemplate = "StringTemplate", Position = 1)]
    public virtual object Display { get; set; }


    public DiscreteItem()
    {
      Display = null;
      Value = 0;
    }

    public DiscreteItem(object display, double value)
    {
      Display = display;
      Value = value;
    }

  }
}
