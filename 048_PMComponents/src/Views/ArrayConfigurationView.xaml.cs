/*
 * Code-behind for the array configuration window. It forwards load, mouse and selection events to
 * the ArrayConfigurationViewModel held in DataContext, and then makes several image and combo box
 * bindings read their sources again. The view model must be the DataContext before these handlers
 * run, because VM is a cast that yields null otherwise. After each view model call that changes a
 * template or wiring selection, UpdateBindings refreshes the preview images and the wiring combos;
 * it does nothing until the window has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PMComponents.ViewModels;
using System.Windows.Data;
using System.Windows.Input;

namespace PMComponents.Views
{
    /// <summary>
    /// Interaction logic for ArrayConfigurationView.xaml
    /// </summary>
    public partial class ArrayConfigurationView : Window
    {
        public ArrayConfigurationView()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading data first gives the preview list its items before index 0 is selected, so
            // the first template preview is shown.
            VM.DataLoaded();
            LbRackTemplatesPreview.SelectedIndex = 0;
        }

        private ArrayConfigurationViewModel VM => DataContext as ArrayConfigurationViewModel;

        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VM.TextPreviewLeftMouseDown();
        }

        private void BasicTabItem_Selected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;
            tab?.Focus();
        }

        private void RackTemplateCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.RackTemplateSelectionChanged(sender, e);
            UpdateBindings();
        }

        private void SubTemplateCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.SubTemplateSelectionChanged(sender, e);
            UpdateBindings();
        }

        public void RackTemplatePreview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.RackTemplatePreviewSelectionChanged();
        }

        private void WiringMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.WiringModeSelectionChanged(e);
            UpdateBindings();
        }

        private void UpdateBindingsHandler(object sender, RoutedEventArgs e)
        {
            VM.FireChangeNotifications();
            UpdateBindings();
        }

        private void ComboSelectionChange(object sender, SelectionChangedEventArgs e)
        {
            VM.ComboSelectionChange();
            LbRackTemplatesPreview.SelectedIndex = 0;
            UpdateBindings();
        }

        private void UpdateBindings()
        {
            // Skipped before load, since handlers fired during initialisation would otherwise
            // refresh bindings that may not be in place yet.
            if (IsLoaded)
            {
                // UpdateTarget re-reads each binding's source now, without waiting for a change
                // notification.
                BindingOperations.GetBindingExpressionBase(RackTemplatePreviewImage, Image.SourceProperty).UpdateTarget();
                BindingOperations.GetBindingExpressionBase(SubTemplatePreview, Image.SourceProperty).UpdateTarget();
                BindingOperations.GetBindingExpressionBase(WiringModeCombo, ComboBox.SelectedItemProperty).UpdateTarget();
                BindingOperations.GetBindingExpressionBase(SubWiringModeCombo, ComboBox.SelectedItemProperty).UpdateTarget();
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered follows Loaded and marks the point at which the window has been
            // drawn for the first time.
            VM.IsWindowRendered = true;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.WiringComboSelectionChange();
        }
    }
}
