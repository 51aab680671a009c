/*
 * Wires the standard close, maximize, minimize and restore window commands to one window and
 * removes them again. Setup must run before Stop or before any command fires, since every handler
 * and Stop act on the stored window rather than on the sender.
 */
using System.Windows;
using System.Windows.Input;

namespace PMShell
{
/// <summary>
/// Encapsulates command bindings for the stye of shell windows we use
/// </summary>
public class CommandBindingHandlers
{
    private Window _window;
    
    public void Setup(Window window)
    {
        _window = window;
        
        window.CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, OnCloseWindow));
        // Maximize and restore are enabled only for CanResize or CanResizeWithGrip; minimize also
        // allows CanMinimize, so a CanMinimize window can minimize but not maximize.
        window.CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, OnMaximizeWindow, OnCanResizeWindow));
        window.CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, OnMinimizeWindow, OnCanMinimizeWindow));
        window.CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, OnRestoreWindow, OnCanResizeWindow));
    }
    
    public void Stop()
    {
        // Clears every binding on the window, including any added elsewhere, and drops the
        // reference; a second Stop without a new Setup would dereference null.
        _window.CommandBindings.Clear();
        _window = null;
    }

    private void OnCanResizeWindow(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = _window.ResizeMode == ResizeMode.CanResize || _window.ResizeMode == ResizeMode.CanResizeWithGrip;
    }

    private void OnCanMinimizeWindow(object sender, CanExecuteRoutedEventArgs e)
    {
        e.CanExecute = _window.ResizeMode != ResizeMode.NoResize;
    }

    private void OnCloseWindow(object target, ExecutedRoutedEventArgs e)
    {
        SystemCommands.CloseWindow(_window);
    }

    private void OnMaximizeWindow(object target, ExecutedRoutedEventArgs e)
    {
        SystemCommands.MaximizeWindow(_window);
    }

    private void OnMinimizeWindow(object target, ExecutedRoutedEventArgs e)
    {
        SystemCommands.MinimizeWindow(_window);
    }

    private void OnRestoreWindow(object target, ExecutedRoutedEventArgs e)
    {
        SystemCommands.RestoreWindow(_window);
    }
}
}
