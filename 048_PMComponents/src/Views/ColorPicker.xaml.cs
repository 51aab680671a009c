/*
 * Ties a color picker inside a context menu to the grouping item the menu was opened for. On
 * Loaded, the picker either fills an existing ColorPickerViewModel from that item or wraps a tree
 * item view model in a new one. It then subscribes to the owning menu's Opened event, so each
 * reopening reloads Model and ItemColor from the menu's placement target. On Unloaded it drops
 * that subscription. _ownerContextMenu is the state these handlers share.
 */
using Infragistics.Controls.Editors;
using PMComponents.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for ColorPicker.xaml
    /// </summary>
    public partial class ColorPicker : UserControl
    {
        /// <summary>
        /// The menu whose Opened event is currently hooked. It is kept so the handler can be
        /// removed before a re-hook and on unload.
        /// </summary>
        private ContextMenu _ownerContextMenu;

        public ColorPicker()
        {
            InitializeComponent();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_ownerContextMenu != null)
            {
                _ownerContextMenu.Opened -= OwnerContextMenu_Opened;
                _ownerContextMenu = null;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The grouping item is looked for first on the menu's own DataContext and then on its
            // placement target. If neither is a GroupingItemViewModel, the existing view model
            // keeps its values and is only synced.
            if (DataContext is ColorPickerViewModel cp)
            {
                ContextMenu cm = FindOwningContextMenu(this);

                GroupingItemViewModel grp = cm?.DataContext as GroupingItemViewModel;
                if (grp == null)
                {
                    grp = (cm?.PlacementTarget as FrameworkElement)?.DataContext as GroupingItemViewModel;
                }

                if (grp != null)
                {
                    cp.Model = grp.Model;
                    cp.ItemColor = grp.ItemColor;
                }

                cp.SyncCurrentColorFromModelOrItem();
                AttachToOwnerContextMenu();
                return;
            }

            // Any data context other than these two view model types is left untouched. Only the
            // menu subscription is made.
            if (!(DataContext is TreeViewItemViewModel vm))
            {
                AttachToOwnerContextMenu();
                return;
            }

            // Wrap the tree item view model in a color picker view model.
            var colorPickerVm = new ColorPickerViewModel(vm, vm.ItemColor)
            {
                Model = (vm as GroupingItemViewModel)?.Model,
            };
            // The menu is looked up again when close is requested rather than captured now, so it
            // is the menu that owns the control at that moment.
            colorPickerVm.RequestClose += () =>
            {
                var cm = FindOwningContextMenu(this);
                if (cm != null)
                {
                    cm.IsOpen = false;
                }
            };
            colorPickerVm.SyncCurrentColorFromModelOrItem();
            // After this assignment, a later Loaded event finds a ColorPickerViewModel and takes
            // the first branch instead of wrapping again.
            DataContext = colorPickerVm;
            AttachToOwnerContextMenu();
        }

        /// <summary>
        /// The previous menu is unhooked before the new one is hooked, so repeated Loaded events do
        /// not stack Opened handlers.
        /// </summary>
        private void AttachToOwnerContextMenu()
        {
            if (_ownerContextMenu != null)
            {
                _ownerContextMenu.Opened -= OwnerContextMenu_Opened;
            }

            _ownerContextMenu = FindOwningContextMenu(this);
            if (_ownerContextMenu != null)
            {
                _ownerContextMenu.Opened += OwnerContextMenu_Opened;
            }
        }

        private void OwnerContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ColorPickerViewModel cp))
            {
                return;
            }

            ContextMenu cm = sender as ContextMenu;
            if (cm != null && cm.PlacementTarget is FrameworkElement fe && fe.DataContext is GroupingItemViewModel grp)
            {
                cp.Model = grp.Model;
                cp.ItemColor = grp.ItemColor;
                cp.SyncCurrentColorFromModelOrItem();
            }
        }

        /// <summary>
        /// The ContextMenu attached directly to start is checked first. Otherwise the method climbs
        /// one step at a time, using the logical parent and falling back to the visual parent when
        /// there is none. It returns the first ContextMenu it reaches, or null at the top.
        /// </summary>
        private static ContextMenu FindOwningContextMenu(DependencyObject start)
        {
            ContextMenu cm = ContextMenuService.GetContextMenu(start);
            if (cm != null)
            {
                return cm;
            }

            DependencyObject current = start;
            while (current != null)
            {
                if (current is ContextMenu tree)
                {
                    return tree;
                }

                DependencyObject parent = LogicalTreeHelper.GetParent(current);
                if (parent != null)
                {
                    current = parent;
                }
                else
                {
                    current = VisualTreeHelper.GetParent(current);
                }
            }

            return null;
        }
    }
}
