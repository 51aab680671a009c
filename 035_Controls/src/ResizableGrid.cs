/*
 * Keeps a Grid's row and column definition counts equal to its Rows and Columns dependency
 * properties. Each property's change callback passes the new value, together with the other
 * property's current value, to Resize. Resize adds Auto-sized definitions at the end or removes
 * trailing ones until the counts match.
 */
namespace Controls
{
    using System.Windows;
    using System.Windows.Controls;
    public class ResizableGrid : Grid
    {
        /// <summary>
        /// The metadata has no explicit default, so Rows starts at 0 and the callback does not run
        /// until a value other than the current one is set.
        /// </summary>
        public static readonly DependencyProperty RowsProperty =
            DependencyProperty.Register(
                nameof(Rows),
                typeof(int),
                typeof(ResizableGrid),
                new PropertyMetadata(OnRowsPropertyChanged));

        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register(
                nameof(Columns),
                typeof(int),
                typeof(ResizableGrid),
                new PropertyMetadata(OnColumnsPropertyChanged));

        public int Rows
        {
            get => (int)GetValue(RowsProperty);
            set => SetValue(RowsProperty, value);
        }

        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set => SetValue(ColumnsProperty, value);
        }

        private static void OnRowsPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            if (source is ResizableGrid grid)
            {
                // The column count is read from the property rather than the current definitions,
                // so column definitions added by other means are trimmed back to Columns here.
                grid.Resize(grid.Columns, (int)args.NewValue);
            }
        }

        private static void OnColumnsPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            if (source is ResizableGrid grid)
            {
                grid.Resize((int)args.NewValue, grid.Rows);
            }
        }

        /// <summary>
        /// Calling this directly changes only the definitions, not Rows or Columns, so a later
        /// change to either property resizes again from the property values.
        /// </summary>
        public void Resize(int columns, int rows)
        {
            // For example, going from 2 to 4 columns adds two Auto columns at indexes 2 and 3 and
            // leaves the first two untouched.
            while (this.ColumnDefinitions.Count < columns)
            {
                var column = new ColumnDefinition();
                column.Width = new GridLength(1, GridUnitType.Auto);
                this.ColumnDefinitions.Add(column);
            }

            while (this.ColumnDefinitions.Count > columns)
            {
                // Removal always takes the last definition, so going from 4 columns to 1 keeps
                // only the definition at index 0.
                this.ColumnDefinitions.RemoveAt(this.ColumnDefinitions.Count - 1);
            }

            while (this.RowDefinitions.Count < rows)
            {
                var row = new RowDefinition();
                row.Height = new GridLength(1, GridUnitType.Auto);
                this.RowDefinitions.Add(row);
            }

            while (this.RowDefinitions.Count > rows)
            {
                this.RowDefinitions.RemoveAt(this.RowDefinitions.Count - 1);
            }
        }
    }
}
