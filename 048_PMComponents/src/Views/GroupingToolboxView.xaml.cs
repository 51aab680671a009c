/*
 * Presents grouping items in a tree view, lets users reorder sibling groups by dragging them, and
 * selects groups with the right mouse button. A left press records the start point, and moving
 * more than 10 pixels on either axis starts a blocking DoDragDrop of the selected item. While it
 * runs, DragOver checks the item under the pointer and draws an adorner line, and Drop stores that
 * item as the target. When DoDragDrop returns Move, MoveChild reorders the parent's children and
 * renumbers their template indices. The adorner exists only after Loaded, which is also when the
 * view model receives this view.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using PMComponents.Adorners;
using PMComponents.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Utilities;

namespace PMComponents.Views
{
    public partial class GroupingToolboxView : UserControl, IDisposable
    {
        /// <summary>
        /// Draws the drop-position line. It is created in Loaded, so it is null until then, which
        /// ClearAdorner allows for.
        /// </summary>
        private GroupingToolItemsAdorner _groupingToolItemsAdorner;
        public GroupingToolboxView()
        {
            //Excludes Design Time
        }
        /// <summary>
        /// Resolves the keypad factory and the event aggregator from the service locator; the view
        /// model's View is set only once the control has loaded.
        /// </summary>
        public GroupingToolboxView(IGroupingToolboxViewModel groupingToolboxVM)
        {
            _viewModel = groupingToolboxVM as GroupingToolboxViewModel;
            _onScreenKeypadFactory = ServiceLocator.Instance.GetService<IOnScreenKeypadFactory>();
            _events = ServiceLocator.Instance.GetService<IEventAggregator>();
            this.Loaded += GroupingToolboxView_Loaded;
            this.InitializeControl();
        }

        private void GroupingToolboxView_Loaded(object sender, RoutedEventArgs e)
        {

            _viewModel.View = this;
            _groupingToolItemsAdorner = new GroupingToolItemsAdorner(TreeView);
        }

        private void InitializeControl()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
        }

        private void CanExecuteToggleClickCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // The toggle command is disabled while the mute mediator reports a solo selection.
            e.CanExecute = !MuteMediator.Instance.IsSoloSelection;
        }

        private void ExecutedToggleClickCommand(object sender, ExecutedRoutedEventArgs e)
        {
            this._viewModel.ButtonPressed(e.OriginalSource as System.Windows.Controls.Primitives.ToggleButton, e);
        }

        public static RoutedCommand ToggleClickCommand = new RoutedCommand();

        #region Event Handlers

        private void GroupingToolbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the toolbox resets edit-groups mode; becoming visible changes nothing.
            if ((bool)e.NewValue == false)
                _viewModel.ResetEditGroupsMode();
        }

        private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            _viewModel.TreeSelectionChange(e);
        }

        private void OnItemSelectedTreeView(object sender, RoutedEventArgs e)
        {
            Instructions.Content = "";
        }
        private readonly GroupingToolboxViewModel _viewModel;
        private readonly IOnScreenKeypadFactory _onScreenKeypadFactory;


        #endregion

        #region Drag and Drop

        private readonly IEventAggregator _events;
        private Point _lastMouseDown;
        /// <summary>
        /// draggedItem is set when a drag starts and is read by DragOver, Drop and the right-click
        /// handler; _target is set by Drop and consumed by MouseMove after DoDragDrop returns.
        /// </summary>
        private object draggedItem;
        private object _target;
        /// <summary>
        /// Raised only by a left press and lowered by mouse up or drop, so a move with the button
        /// held down that began outside the tree starts no drag.
        /// </summary>
        private bool _isdragging = false;

        private void _userGroupCompositeBox_Loaded(object sender, RoutedEventArgs e)
        {
            // If the resource is missing or is not a DataTemplate, the cast yields null and the
            // tree gets no item template.
            this.TreeView.ItemTemplate = this.Resources["GroupingToolboxItemsTemplate"] as DataTemplate;
        }
        private void TreeView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // The press point is kept in tree view coordinates, the same ones MouseMove and
                // DragOver use for their distance checks.
                _lastMouseDown = e.GetPosition(TreeView);
                _isdragging = true;
            }

            for (DependencyObject dep = e.OriginalSource as DependencyObject; dep != null; dep = VisualTreeHelper.GetParent(dep))
            {
                if (dep is TreeViewItem)
                {
                    break;
                }
            }

        }
        private void TreeView_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed && _isdragging)
                {
                    Console.WriteLine("--" + e.LeftButton.ToString() + "--");
                    Point currentPosition = e.GetPosition(TreeView);
                    // Drag threshold example: with a press at (50, 100), a move to (55, 112)
                    // differs by 12 in Y, which is over 10, so the drag starts; a move to (58,
                    // 108) does not.
                    if (Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0 ||
                        Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0)
                    {
                        draggedItem = TreeView.SelectedItem;
                        if (draggedItem is CircuitBandpassGroupViewModel &&
                            draggedItem as CircuitBandpassGroupViewModel is { Model: var circuitModel })
                        {
                            // Circuit bandpass groups that are not user groups cannot be dragged;
                            // any other selected item goes on to the drag.
                            if (circuitModel.IsUserGroup == false)
                            {
                                return;
                            }
                        }

                        if (draggedItem != null)
                        {
                            // DoDragDrop blocks until the drop ends. It returns Move only when
                            // Drop set that effect, and by then _target holds the tree item the
                            // source was dropped on.
                            if (DragDrop.DoDragDrop(TreeView, TreeView.SelectedValue, DragDropEffects.Move) == DragDropEffects.Move)
                            {
                                if (_target != null)
                                {
                                    MoveChild(draggedItem, _target);
                                    _target = null;
                                    draggedItem = null;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void TreeView_OnDragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Clearing first lets GetNearestContainer redraw the line at the current item on
                // each DragOver event.
                ClearAdorner();
                Point currentPosition = e.GetPosition(TreeView);

                // The same 10-pixel threshold as MouseMove keeps the indicator hidden until the
                // pointer has left the start point.
                if (Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0 ||
                    Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0)
                {
                    var ourTreeViewItem = GetNearestContainer(e.OriginalSource as UIElement);
                    // Allowing Move only over a valid sibling gives no-drop feedback everywhere
                    // else.
                    if (CheckDropTarget(draggedItem, ourTreeViewItem))
                    {
                        e.Effects = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effects = DragDropEffects.None;
                    }
                }

                e.Handled = true;
            }
            catch (Exception)
            {
            }

        }

        private void TreeView_OnDrop(object sender, DragEventArgs e)
        {
            try
            {
                ClearAdorner();
                // The effect starts as None and becomes Move only when a tree item lies under the
                // pointer and a drag item exists; DoDragDrop in MouseMove returns this effect.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                var ourTreeViewItem = GetNearestContainer(e.OriginalSource as UIElement);
                if (ourTreeViewItem != null && draggedItem != null)
                {
                    // Drop does not check whether the target is a sibling; MoveChild re-runs
                    // CheckDropTarget before it changes anything.
                    _target = ourTreeViewItem;
                    e.Effects = DragDropEffects.Move;
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Resets the drag state whether or not the drop succeeded.
                _lastMouseDown = new Point();
                _isdragging = false;
            }
        }

        /// <summary>
        /// A valid target is a HeaderedItemsControl whose header is a TreeViewItemViewModel with a
        /// parent. It must also be bound to the same kind of group as the source (template or
        /// circuit bandpass) and share the source's parent, so only siblings can be reordered.
        /// </summary>
        private bool CheckDropTarget(object _sourceItem, object _targetItem)
        {
            if (!(_targetItem is HeaderedItemsControl))
            {
                return false;
            }
            var header = (_targetItem as HeaderedItemsControl)?.Header;

            var targetParent = (header as TreeViewItemViewModel)?.Parent;
            if (targetParent == null)
            {
                return false;
            }

            GroupTemplateViewModel _targetGrpItem = (_targetItem as FrameworkElement).DataContext as GroupTemplateViewModel;
            GroupTemplateViewModel _sourceGrpItem = _sourceItem as GroupTemplateViewModel;
            if (_sourceGrpItem != null && _targetGrpItem != null && targetParent == _sourceGrpItem.Parent)
            {
                return true;
            }
            CircuitBandpassGroupViewModel _targetCircuitGrpItem = (_targetItem as FrameworkElement).DataContext as CircuitBandpassGroupViewModel;
            CircuitBandpassGroupViewModel _sourceCircuitGrpItem = _sourceItem as CircuitBandpassGroupViewModel;
            if (_sourceCircuitGrpItem is not null && _targetCircuitGrpItem is not null && targetParent == _sourceCircuitGrpItem.Parent)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removing the source and inserting it at the target's old index puts it after the target
        /// when moving down and before it when moving up. With [A, B, C, D], dragging A onto C
        /// gives index 2, then [B, C, D], then [B, C, A, D]; dragging D onto B gives index 1 and
        /// [A, D, B, C]. Every child's TemplateIndex is then renumbered from 1 in list order.
        /// </summary>
        public void MoveChild(object _sourceItem, object _targetItem)
        {
            TreeViewItemViewModel parentItem = ((_targetItem as HeaderedItemsControl).Header as TreeViewItemViewModel).Parent;
            if (CheckDropTarget(_sourceItem, _targetItem) && parentItem != null)
            {

                GroupTemplateViewModel _targetGrpItem = (_targetItem as FrameworkElement).DataContext as GroupTemplateViewModel;
                GroupTemplateViewModel _sourceGrpItem = _sourceItem as GroupTemplateViewModel;
                if (_sourceGrpItem != null && _targetGrpItem != null)
                {
                    // The index is read before the removal, so on a downward move it points to the
                    // slot just after the target once the source is gone.
                    int targetIndex = parentItem.Children.IndexOf(_targetGrpItem);
                    parentItem.Children.Remove(_sourceGrpItem);
                    parentItem.Children.Insert(targetIndex, _sourceGrpItem);
                    for (int i = 0; i <= parentItem.Children.Count - 1; i++)
                    {
                        ((parentItem.Children[i]) as GroupingItemViewModel).Model.TemplateIndex = i + 1;
                    }
                }
                else // Bandpass groups
                {
                    CircuitBandpassGroupViewModel _targetCircuitGrpItem = (_targetItem as FrameworkElement).DataContext as CircuitBandpassGroupViewModel;
                    CircuitBandpassGroupViewModel _sourceCircuitGrpItem = _sourceItem as CircuitBandpassGroupViewModel;

                    int targetIndex = parentItem.Children.IndexOf(_targetCircuitGrpItem);
                    parentItem.Children.Remove(_sourceCircuitGrpItem);
                    parentItem.Children.Insert(targetIndex, _sourceCircuitGrpItem);
                    for (int i = 0; i <= parentItem.Children.Count - 1; i++)
                    {
                        ((parentItem.Children[i]) as CircuitBandpassGroupViewModel).Model.TemplateIndex = i + 1;
                    }
                }
            }
            ClearAdorner();
        }

        /// <summary>
        /// Returns the nearest TreeViewItem at or above the element, or null if there is none,
        /// whether or not it is a valid target; the adorner is drawn only for valid targets.
        /// </summary>
        private TreeViewItem GetNearestContainer(UIElement element)
        {
            ClearAdorner();
            // Walk up the element tree to the nearest tree view item.
            TreeViewItem ourTVI = element as TreeViewItem;
            while (ourTVI == null && element != null)
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                ourTVI = element as TreeViewItem;
            }
            if (CheckDropTarget(draggedItem, ourTVI))
            {
                // After the walk, element is the tree item itself, so p is its top-left corner in
                // tree view coordinates.
                Point p = element.TranslatePoint(new Point(0, 0), TreeView);
                // An item below the press point gets the line along its bottom edge, and any other
                // item gets it along its top edge, matching where MoveChild will insert the
                // source.
                if (_lastMouseDown.Y < p.Y)
                {
                    _groupingToolItemsAdorner.StartPoint = new Point(p.X, p.Y + ourTVI.ActualHeight);
                    _groupingToolItemsAdorner.EndPoint = new Point(p.X + ourTVI.ActualWidth, p.Y + ourTVI.ActualHeight);
                }
                else
                {
                    _groupingToolItemsAdorner.StartPoint = new Point(p.X, p.Y);
                    _groupingToolItemsAdorner.EndPoint = new Point(p.X + ourTVI.ActualWidth, p.Y);
                }

                var adornerLayer = AdornerLayer.GetAdornerLayer(_groupingToolItemsAdorner.AdornedElement);
                // The adorner is added only when the layer does not already hold it, which avoids
                // duplicate lines.
                if (adornerLayer.GetAdorners(_groupingToolItemsAdorner.AdornedElement) == null || !(adornerLayer.GetAdorners(_groupingToolItemsAdorner.AdornedElement).Contains(_groupingToolItemsAdorner)))
                {
                    adornerLayer.Add(_groupingToolItemsAdorner);
                }
            }

            return ourTVI;
        }

        private void TreeView_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            _isdragging = false;

        }

        private void TreeView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (TreeViewScrollViewer != null)
            {
                // A positive wheel delta lowers the offset and scrolls up. Marking the event
                // handled keeps it from routing on to other handlers.
                TreeViewScrollViewer.ScrollToVerticalOffset(TreeViewScrollViewer.VerticalOffset - e.Delta);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Each select and unselect helper ignores null, so whichever kind of group is currently
        /// selected is cleared and whichever kind was clicked becomes selected.
        /// </summary>
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

            CircuitBandpassGroupViewModel treeItem = draggedItem as CircuitBandpassGroupViewModel;
            TreeViewItem source = FindTreeViewItem(e.OriginalSource as DependencyObject);
            GroupTemplateViewModel currentSelectedItem = TreeView.SelectedItem as GroupTemplateViewModel;
            GroupTemplateViewModel newSelectedItem = source.Header as GroupTemplateViewModel;
            CircuitBandpassGroupViewModel currentSelectedCircuit = TreeView.SelectedItem as CircuitBandpassGroupViewModel;
            CircuitBandpassGroupViewModel newSelectedCircuit = source.Header as CircuitBandpassGroupViewModel;

            if (source != null || treeItem != null)
            {
                // The system expects at most only one group will be selected at a given point
                // We clear the selection on the other selected group if any
                UnselectItem(currentSelectedItem);
                SelectItem(newSelectedItem);
                UnselectItem(currentSelectedCircuit);
                SelectItem(newSelectedCircuit);
            }
            e.Handled = true;
        }

        private void UnselectItem(GroupTemplateViewModel viewModel)
        {
            // Unselecting is skipped when the tree reports no selected item.
            if (TreeView.SelectedItem != null && viewModel != null)
                viewModel.IsSelected = false;
        }

        private void SelectItem(GroupTemplateViewModel viewModel)
        {
            if (viewModel != null)
                viewModel.IsSelected = true;
        }

        private void UnselectItem(CircuitBandpassGroupViewModel viewModel)
        {
            if (TreeView.SelectedItem != null && viewModel != null)
                viewModel.IsSelected = false;
        }

        private void SelectItem(CircuitBandpassGroupViewModel viewModel)
        {
            if (viewModel != null)
                viewModel.IsSelected = true;
        }

        /// <summary>
        /// Walks up the visual parents to the first TreeViewItem, returning null if there is none.
        /// </summary>
        private TreeViewItem FindTreeViewItem(DependencyObject obj)
        {
            while ((obj != null) && (!(obj is TreeViewItem)))
                obj = VisualTreeHelper.GetParent(obj);
            return obj as TreeViewItem;
        }

        private void TreeView_DragLeave(object sender, DragEventArgs e)
        {
            ClearAdorner();
        }

        /// <summary>
        /// Removes the adorner only if the layer currently holds it, so the drag handlers can call
        /// this repeatedly without harm.
        /// </summary>
        private void ClearAdorner()
        {
            if (_groupingToolItemsAdorner != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(_groupingToolItemsAdorner.AdornedElement);
                if (adornerLayer.GetAdorners(_groupingToolItemsAdorner.AdornedElement) != null)
                    if (adornerLayer.GetAdorners(_groupingToolItemsAdorner.AdornedElement).Contains(_groupingToolItemsAdorner))
                    {
                        adornerLayer.Remove(_groupingToolItemsAdorner);
                    }
            }
        }

        #endregion
    }
}
