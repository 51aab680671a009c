using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace PMComponents
{
    public class SortableGridViewColumn : GridViewColumn
    {
        // Using a DependencyProperty as the backing store for SortPropertyName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SortPropertyNameProperty =
            DependencyProperty.Register("SortPropertyName", typeof(string), typeof(SortableGridViewColumn), new UIPropertyMetadata(""));

        // Using a DependencyProperty as the backing store for MinWidth.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.Register("MinWidth", typeof(double), typeof(SortableGridViewColumn), new PropertyMetadata(double.NaN));

        // Using a DependencyProperty as the backing store for MaxWidth.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.Register("MaxWidth", typeof(double), typeof(SortableGridViewColumn), new PropertyMetadata(double.NaN));

        DependencyPropertyDescriptor dpDescr;

        public SortableGridViewColumn() : base()
        {
            // Width is watched through the GridViewColumn descriptor, so AddValueChanged fires
            // on this column's width changes.
            dpDescr = DependencyPropertyDescriptor.FromProperty(GridViewColumn.WidthProperty, typeof(GridViewColumn));
            dpDescr.AddValueChanged(this, OnWidthChanged);
        }

        private void OnWidthChanged(object sender, EventArgs e)
        {
            //Restrict width using min and max width
            GridViewColumn column = sender as GridViewColumn;

            if (column != null)
            {

                // MinWidth and MaxWidth default to NaN, and any comparison with NaN is false, so a
                // column with neither limit set is never clamped.
                if (column.Width < this.MinWidth)
                {
                    // Setting Width here fires this handler again; the new width lies inside the
                    // limits, so the second pass changes nothing.
                    column.Width = this.MinWidth;
                }

                if (column.Width > this.MaxWidth)
                {
                    column.Width = this.MaxWidth;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the property this column sorts by.
        /// </summary>
        public string SortPropertyName
        {
            get { return (string)GetValue(SortPropertyNameProperty); }
            set { SetValue(SortPropertyNameProperty, value); }
        }

        public double MinWidth
        {
            get { return (double)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }

        public double MaxWidth
        {
            get { return (double)GetValue(MaxWidthProperty); }
            set { SetValue(MaxWidthProperty, value); }
        }
    }
}
