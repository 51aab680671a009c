using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation;
using Infragistics.Windows.Ribbon;

namespace ComposableRibbon
{
    /// <summary>
    /// Helper class to automatically log ribbon button/tool clicks.
    /// </summary>
    internal static class RibbonClickLogger
    {
        /// <summary>
        /// Attaches logging to a control and binds the method.
        /// </summary>
        /// <param name="control">The control to attach logging to.</param>
        /// <param name="item">The ribbon item model.</param>
        /// <param name="actionFormat">Optional method name format (defaults to the item name).</param>
        public static void AttachLogging(Control control, RibbonItemModel item, string actionFormat = null)
        {
            // An explicit format overrides the item name as the method bound by Message.Attach.
            var methodName = actionFormat ?? item.Name;

            // Attach logging to the control and bind the action with Caliburn.Micro's Message.Attach.
            if (control is ButtonBase button)
            {
                AttachPreviewClickLogging(button, item);
                Message.SetAttach(button, methodName);
            }
            else if (control is MenuTool menuTool)
            {
                AttachPreviewClickLogging(menuTool, item);
                Message.SetAttach(menuTool, methodName);
            }
            else if (control is MenuItem menuItem)
            {
                AttachPreviewClickLogging(menuItem, item);
                Message.SetAttach(menuItem, methodName);
            }
        }

        /// <summary>
            /// Attaches a preview-stage click observer that runs before built-in click handlers.
            /// </summary>
            private static void AttachPreviewClickLogging(FrameworkElement control, RibbonItemModel item)
            {
                // Shared by all six handlers for this control, so one press that raises mouse,
                // touch and stylus events is logged once, not up to three times.
                var hasLoggedForCurrentInteraction = false;

                void ResetLoggedFlag()
                {
                    hasLoggedForCurrentInteraction = false;
                }

                // Only the first up-event after a down-event logs; later up-events for the same
                // press return early until a down-event clears the flag.
                void LogIfNeeded()
                {
                    if (hasLoggedForCurrentInteraction)
                    {
                        return;
                    }

                    hasLoggedForCurrentInteraction = true;
                    LogRibbonClick(item);
                }

                // Mouse interactions
                MouseButtonEventHandler mouseHandler = (sender, e) =>
                {
                    // Mouse capture can deliver the up-event after the pointer has left, so a
                    // release outside the control is not logged.
                    if (control.IsMouseOver)
                    {
                        LogIfNeeded();
                    }
                };

                // Touch interactions
                EventHandler<TouchEventArgs> touchHandler = (sender, e) =>
                {
                    // Position is taken relative to the control, so the bounds test in
                    // IsPointInControl can compare against zero and the actual size.
                    var touchPoint = e.GetTouchPoint(control);
                    if (touchPoint != null && IsPointInControl(control, touchPoint.Position))
                    {
                        LogIfNeeded();
                    }
                };

                // Pen/stylus interactions
                StylusEventHandler stylusHandler = (sender, e) =>
                {
                    var stylusPoints = e.GetStylusPoints(control);
                    if (stylusPoints != null && stylusPoints.Count > 0)
                    {
                        // Only the first stylus point of the packet is tested against the bounds.
                        var point = stylusPoints[0].ToPoint();
                        if (IsPointInControl(control, point))
                        {
                            LogIfNeeded();
                        }
                    }
                };

                // Track button-down events to reset the logged flag on new interactions
                MouseButtonEventHandler mouseDownHandler = (sender, e) => ResetLoggedFlag();
                EventHandler<TouchEventArgs> touchDownHandler = (sender, e) => ResetLoggedFlag();
                StylusDownEventHandler stylusDownHandler = (sender, e) => ResetLoggedFlag();

                void Subscribe()
                {
                    control.PreviewMouseLeftButtonDown += mouseDownHandler;
                    control.PreviewMouseLeftButtonUp += mouseHandler;
                    control.PreviewTouchDown += touchDownHandler;
                    control.PreviewTouchUp += touchHandler;
                    control.PreviewStylusDown += stylusDownHandler;
                    control.PreviewStylusUp += stylusHandler;
                }

                void Unsubscribe()
                {
                    control.PreviewMouseLeftButtonDown -= mouseDownHandler;
                    control.PreviewMouseLeftButtonUp -= mouseHandler;
                    control.PreviewTouchDown -= touchDownHandler;
                    control.PreviewTouchUp -= touchHandler;
                    control.PreviewStylusDown -= stylusDownHandler;
                    control.PreviewStylusUp -= stylusHandler;
                }

                Subscribe();

                // Detaching on Unloaded drops these handlers while the control is out of the
                // visual tree.
                control.Unloaded += delegate { Unsubscribe(); };
                // Loaded can fire more than once; unsubscribing first keeps each handler attached
                // only once, since removing a delegate that is not attached does nothing.
                control.Loaded += delegate
                {
                    // Resubscribe on reload to handle re-loaded controls correctly
                    Unsubscribe();
                    Subscribe();
                };
            }

        /// <summary>
        /// Checks if a point is within the control's bounds.
        /// </summary>
        private static bool IsPointInControl(FrameworkElement control, Point point)
        {
            // Edges count as inside: for a 100x30 control, (100, 30) passes and (100.5, 0) does
            // not.
            return point.X >= 0 && point.X <= control.ActualWidth &&
                   point.Y >= 0 && point.Y <= control.ActualHeight;
        }

        /// <summary>
        /// Logs ribbon button/tool click.
        /// </summary>
        private static void LogRibbonClick(RibbonItemModel item)
        {
            try
            {
                // Any missing item logs "Unknown" for each field instead of throwing.
                var methodName = item?.Name ?? "Unknown";
                var content = item?.Content ?? "Unknown";
                var toolType = item?.ToolType.ToString() ?? "Unknown";

                LogClick(methodName, content, toolType);
            }
            catch
            {
                // Silently ignore logging failures to not disrupt main functionality
            }
        }

        /// <summary>
        /// Logs a child ribbon item click.
        /// </summary>
        public static void LogSubItemClick(string methodName, string subItemName, string viewModelTypeName)
        {
            // Here the third field carries a view model type name, written in the ToolType slot of
            // the log line.
            LogClick(methodName, subItemName, viewModelTypeName);
        }

        /// <summary>
        /// Core logging implementation.
        /// </summary>
        private static void LogClick(string methodName, string content, string toolType)
        {
            try
            {
                HLogger.Information($"Ribbon Click: Method={methodName}, Label={content}, ToolType={toolType}", "RibbonControl");
            }
            catch
            {
                // Silently ignore logging failures to not disrupt main functionality
            }
        }
    }
}
