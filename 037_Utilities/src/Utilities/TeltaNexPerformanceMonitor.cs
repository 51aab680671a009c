/*
 * Builds a fixed-size window whose text block is refilled from a fresh Process snapshot when it
 * loads and on each one-second timer tick, until the window closes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Utilities
{
    /// <summary>
    /// A small window showing this process's memory use, read again every second while it is open.
    /// </summary>
    public class TeltaNexPerformanceMonitor : Window
    {
        /// <summary>
        /// The fixed-width font keeps the width-10 padded columns aligned.
        /// </summary>
        private readonly TextBlock _text = new TextBlock { Margin = new Thickness(10), FontFamily = new System.Windows.Media.FontFamily("Consolas") };
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        public TeltaNexPerformanceMonitor()
        {
            Title = "Memory Usage";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            Content = _text;
            _timer.Tick += (s, e) => Refresh();
            // Refreshing at once fills the text before the first tick, a second later.
            Loaded += (s, e) => { Refresh(); _timer.Start(); };
            Closed += (s, e) => _timer.Stop();
        }

        private void Refresh()
        {
            using (Process process = Process.GetCurrentProcess())
            {
                // Integer division by 1024 truncates: 52,430,000 bytes shows as 51,201 KB.
                // GC.GetTotalMemory(false) reads the managed heap without forcing a collection.
                _text.Text = string.Format(CultureInfo.InvariantCulture,
                    "Working set:   {0,10:N0} KB\nPrivate bytes: {1,10:N0} KB\nManaged heap:  {2,10:N0} KB\nHandles:       {3,10:N0}",
                    process.WorkingSet64 / 1024, process.PrivateMemorySize64 / 1024, GC.GetTotalMemory(false) / 1024, process.HandleCount);
            }
        }
    }
}
