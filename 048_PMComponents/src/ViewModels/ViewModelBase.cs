/*
 * Abstract base for view models of venue items placed on a canvas. It holds the model reference, a
 * location, selection state and per-state overlay rectangles. On top of these it provides bounds,
 * the ordering used for alignment, and hooks for XML and renaming that subclasses may override.
 * Subclasses supply the key, name, size and parent path, and Rectangle depends on that size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using PMComponents.Interfaces;
using PMComponents.Views;
using Utilities;

namespace PMComponents.ViewModels
{
	public abstract class ViewModelBase : NotificationBase, IViewModel
	{

		#region Members
        private IVenueItem _model;
		private bool _isDisposed;
		/// <summary>
		/// The top-left position, used by Rectangle and by Compare.
		/// </summary>
		private Point _location;
		#endregion

		#region Properties

		[Browsable( false )]
        public abstract IVenueElementKey Key { get; }

		[PropertyOrder( 100 )]
		public abstract String Name { get; set; }

		[Browsable( false )]
		public abstract Int32 Width { get; }
		
		[Browsable( false )]
		public abstract Int32 Height { get; }

		[Browsable( false )]
		public abstract String ParentPath { get; }
		#endregion

		#region Constructors

        protected ViewModelBase( IVenueItem model )
		{
			_model = model;
		}

		#endregion

        #region IViewModel
        /// <summary>
        /// Visual states. Each state with a color in StatusColors can also have an overlay in
        /// StatusFilters.
        /// </summary>
        public enum ElementState
        {
            Selected,
            Locate,
            Warning,
            Error,
            Offline,
            Highlight,
            Notify,
            Fault
        };

	    /// <summary>
	    /// FromArgb takes alpha first. Selected is the most opaque at 200, and the other tints
	    /// range from 51 to 95.
	    /// </summary>
	    private static readonly Color _errorColor = Color.FromArgb(64, 255, 0x00, 0x00); // red
        private static readonly Color _locateColor = Color.FromArgb(51, 0x00, 0x00, 255); // blue
        private static readonly Color _offlineColor = Color.FromArgb(95, 255, 0xff, 0xff);
        private static readonly Color _selectedColor = Color.FromArgb(200, 200, 106, 0); // orange
        private static readonly Color _warningColor = Color.FromArgb(76, 255, 0xff, 0x00); // yellow
        private static readonly Color _highlightColor = Color.FromArgb(64, 255, 215, 00); // gold

        /// <summary>
        /// Shared by all instances. Fault reuses the warning color.
        /// </summary>
        public static readonly Dictionary<ElementState, Color> StatusColors = new Dictionary<ElementState, Color>
            {
                { ElementState.Locate, _locateColor },
                { ElementState.Warning, _warningColor },
                { ElementState.Error, _errorColor },
                { ElementState.Offline, _offlineColor },
                { ElementState.Selected, _selectedColor },
                { ElementState.Highlight, _highlightColor },
                { ElementState.Fault, _warningColor }
            };
        /// <summary>
        /// One overlay rectangle per state, filled outside this class. Select and Unselect touch
        /// only the Selected entry, and only when it exists.
        /// </summary>
        public Dictionary<ElementState, Rectangle> StatusFilters = new Dictionary<ElementState, Rectangle>();      
        public virtual IVenueItem Model
        {
            get { return _model; }
            set { _model = value; }
        }
        
        /// <summary>
        /// Only sets the flag, so repeated calls do nothing. Overrides can check IsDisposed to
        /// avoid releasing twice.
        /// </summary>
        public virtual void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
        }
        public virtual VenueElement View { get; set; }
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        [Browsable(false)]
        public virtual Rect Rectangle
        {
            // A location of (10, 20) with a width of 100 and a height of 50 gives Rect(10, 20,
            // 100, 50).
            get { return new Rect(_location.X, _location.Y, Width, Height); }
        }

        [Browsable(false)]
        public Point Location
        {
            get { return _location; }
            set
            {
                _location = value;
                // Only Location raises a change notification here; IsSelected and the other
                // auto-properties do not.
                this.OnPropertyChanged(o => o.Location);
            }
        }
        
        public virtual bool IsEditing { get { return false; } }
        public virtual bool ShowDeviceNames { get; set; }
        /// <summary>
        /// Sets the flag before showing the overlay, so the overlay is optional while the flag is
        /// always updated.
        /// </summary>
        public virtual void Select()
        {
            IsSelected = true;
            if (StatusFilters.ContainsKey(ElementState.Selected))
            {
                StatusFilters[ElementState.Selected].Visibility = Visibility.Visible;
            }
        }
        public virtual void Unselect()
        {
            IsSelected = false;
            if (StatusFilters.ContainsKey(ElementState.Selected))
            {
                StatusFilters[ElementState.Selected].Visibility = Visibility.Hidden;
            }
        }
        public virtual bool IsSelected { get; set; }

        /// <summary>
        /// The base ignores the offset and reports the whole element's selection.
        /// </summary>
        public virtual bool IsElementAtOffsetSelected(Point pointOffset)
        {
            return IsSelected;
        }

        /// <summary>
        /// Hit-tests inside View.MainBorder and falls back to the view itself when nothing is hit,
        /// so View must be set first.
        /// </summary>
        public virtual UIElement GetDesiredSelection(Point point)
        {
            UIElement hitResult = VenueElement.VenueElementHitTest(View.MainBorder, point);
            return hitResult ?? this.View;
        }

        public bool CanMove { get; set; }
        
        #endregion

        #region IAlignable Interface

        /// <summary>
        /// TopLeft order compares X ascending on the horizontal axis, falling back to Y ascending.
        /// Any other order uses the reverse directions. The vertical axis compares Y alone, and
        /// useAnchorPoints is ignored. For example, TopLeft horizontal with X 5 against 5 and Y 2
        /// against 8 returns a negative value.
        /// </summary>
        public virtual int Compare( IAlignable<Point> other, LayoutAxis axis, LayoutOrder order, bool useAnchorPoints )
        {
            var leftRight = Comparer<double>.Default.Compare(_location.X, other.Location.X);
            var rightLeft = Comparer<double>.Default.Compare(other.Location.X, _location.X);
            var topBottom = Comparer<double>.Default.Compare(_location.Y, other.Location.Y);
            var bottomTop = Comparer<double>.Default.Compare(other.Location.Y, _location.Y);

            if (order == LayoutOrder.TopLeft)
            {
                if(axis == LayoutAxis.Horizontal && leftRight != 0)
                {
                    return leftRight;
                }
                return topBottom;
            }

            if(axis == LayoutAxis.Horizontal && rightLeft != 0)
            {
                return rightLeft;
            }
            return bottomTop;
        }
        #endregion

        #region ILinqXml Interface

        /// <summary>
        /// By default names can change and readdressing reports success without doing anything.
        /// </summary>
        public virtual bool AllowsNameChange()
        {
            return true;
        }
        
        public virtual bool Readdress( UInt16 address )
        {
            return true;
        }
        #endregion

        #region IStreamXml Interface

        /// <summary>
        /// XML hooks are empty and ToXml() returns null unless overridden. The FromXml overload for
        /// XmlTextReader is not virtual, so subclasses cannot replace it.
        /// </summary>
        public virtual void ToXml( XmlTextWriter writer )
        {
        }

        public virtual XElement ToXml()
        {
            return null;
        }

        public void FromXml( XmlTextReader reader )
        {
        }

		public virtual void FromXml( XElement r )
		{
		}

        /// <summary>
        /// Empty hook for subclasses that own child view models.
        /// </summary>
        public virtual void RemoveViewModels()
        {
        }
        #endregion
    }
}
