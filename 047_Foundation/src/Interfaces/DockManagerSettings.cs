/*
 * Holds a pane's first placement in the shell as values set only by the constructors and never
 * changed afterwards. The full constructor takes every option; each flag defaults to false and
 * FloatingSize to null. The two-argument constructor passes the location on, sets IsFloating only
 * when the location is PaneLocation.Floating, and passes AllowClose on as
 * AllowClosingViaUserInterface, leaving every other option at its default. For example,
 * (PaneLocation.Floating, true) gives IsFloating and AllowClosingViaUserInterface true and all
 * other flags false.
 */
using System.Windows;
using Infragistics.Windows.DockManager;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Where and how the shell's dock manager first shows a pane (a view model's
    /// DefaultDisplaySettings).
    /// </summary>
    public class DockManagerSettings
    {
        /// <summary>
        /// A null floatingSize stores no size for a floating pane.
        /// </summary>
        public DockManagerSettings(bool isFloating, PaneLocation location, bool isHidden = false, bool isPinned = false,
            bool allowClosingViaUserInterface = false, bool allowDockingFloating = false, bool allowDocking = false,
            bool windowVisibilityLocked = false, Size? floatingSize = null)
        {
            IsFloating = isFloating;
            Location = location;
            IsHidden = isHidden;
            IsPinned = isPinned;
            AllowClosingViaUserInterface = allowClosingViaUserInterface;
            AllowDockingFloating = allowDockingFloating;
            AllowDocking = allowDocking;
            WindowVisibilityLocked = windowVisibilityLocked;
            FloatingSize = floatingSize;
        }

        /// <summary>A pane first shown at the given place, closable by the user or not.</summary>
        public DockManagerSettings(PaneLocation InitialLocation, bool AllowClose)
            : this(InitialLocation == PaneLocation.Floating, InitialLocation, allowClosingViaUserInterface: AllowClose)
        {
        }

        /// <summary>
        /// The private setters leave writing to the constructors alone.
        /// </summary>
        public bool IsFloating { get; private set; }
        public PaneLocation Location { get; private set; }
        public bool IsHidden { get; private set; }
        public bool IsPinned { get; private set; }
        public bool AllowClosingViaUserInterface { get; private set; }
        public bool AllowDockingFloating { get; private set; }
        public bool AllowDocking { get; private set; }
        public bool WindowVisibilityLocked { get; private set; }
        public Size? FloatingSize { get; private set; }
    }
}
