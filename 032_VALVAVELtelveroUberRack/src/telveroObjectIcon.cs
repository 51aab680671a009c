/*
 * A Windows Forms control that draws one rack object as 1 to 8 copies of an icon image stacked on
 * a frame image, which is picked by that count. It can add a selection outline, a hover wash, a
 * preview wash and a gray disabled look. Most setters set _IconChanged and call InvalidateEx. Draw
 * and DrawFast rebuild the cached _Icon bitmap through RedrawIcon only while that flag is set, and
 * then paint overlays on top. Assigning Object derives the icon index, the count and Enabled from
 * the object. ImageCollection and ImageContainer hold the images, and the converter lets the
 * designer recreate a container through its parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;

namespace VALVAVEL.telvero.UberRack
{
	public class telveroObjectIcon : TELTANEX.VALRIBEX.Controls.TeltaNexControl, TELTANEX.VALRIBEX.Controls.IDrawFastControl
	{
		private System.ComponentModel.Container components;

		private Bitmap _Background = new Bitmap( 1, 1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
		/// <summary>
		/// Cached composite of frame, fill, icons and disabled wash, replaced by RedrawIcon. It
		/// starts at 1x1 so DrawFast has a bitmap to draw before the first rebuild succeeds.
		/// </summary>
		private Bitmap _Icon = new Bitmap( 1, 1 );

		private ImageCollection _BackImages = new ImageCollection();
		private ImageCollection _IconImages = new ImageCollection();
		/// <summary>
		/// -1 means no icon. RedrawIcon draws nothing until this indexes an existing entry of
		/// _IconImages.
		/// </summary>
		private int _IconIndex = -1;
		/// <summary>
		/// Vertical pixel step between the repeated icon images.
		/// </summary>
		private int _IconImageOffset = 50;
		/// <summary>
		/// Number of stacked icon images, kept in 1..8. It also selects the frame image
		/// _BackImages[_IconHeight-1].
		/// </summary>
		private int _IconHeight = 1;
		private bool _IsPressable;
		private bool _Pressed;
		private bool _Selected;
		private bool _FocusCausesSelection = true;
		private bool _Preview;
		private UberRackObject _Object;

		private Color _SelectionColor = System.Drawing.Color.White;
		private Color _BackColor = System.Drawing.Color.Transparent;
		private Color _HoverColor = System.Drawing.Color.FromArgb( 64, 255, 255, 255 );

		/// <summary>
		/// Dirty flag for _Icon. It starts true so the first paint builds the icon.
		/// </summary>
		private bool _IconChanged = true;

		[Category("Appearance")]
		[Description("The background images for the various icon sizes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageCollection BackImages
		{
			get {return _BackImages;}
			set
			{
				_BackImages = value;
				// The control is sized to the frame image plus one pixel on each side, so a 44x44
				// frame gives a 46x46 control. The collection must hold at least _IconHeight
				// images here, or the indexer throws.
				if ( _BackImages != null && _IconHeight > 0 )
				{
					Width = _BackImages[_IconHeight-1].Image.Width + 2;
					Height = _BackImages[_IconHeight-1].Image.Height + 2;
				}
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The icon images for each object type.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageCollection IconImages
		{
			get {return _IconImages;}
			set
			{
				_IconImages = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The index of the current icon in the IconImages list.")]
		public int IconIndex
		{
			get {return _IconIndex;}
			set
			{
				_IconIndex = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The amount of pixels between each upper left corner of a repeated icon image.")]
		public int IconImageOffset
		{
			get {return _IconImageOffset;}
			set
			{
				_IconImageOffset = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}
		
		[Category("Appearance")]
		[Description("The number of icons to draw.")]
		public int IconHeight
		{
			get {return _IconHeight;}
			set
			{
				// Values outside 1..8 are ignored without error, and the previous height and size
				// remain.
				if ( ( value >= 1 ) && ( value <= 8 ) )
				{
					_IconHeight = value;
					if ( _BackImages != null && _IconHeight > 0 )
					{
						Width = _BackImages[_IconHeight-1].Image.Width + 2;
						Height = _BackImages[_IconHeight-1].Image.Height + 2;
					}
					_IconChanged = true;
					InvalidateEx();
				}
			}
		}


		[Category("Appearance")]
		[Description("Whether or not the object is currently selected.")]
		public bool Selected
		{
			get {return _Selected;}
			set
			{
				_Selected = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("Whether or not focus causes changes to selection.")]
		public bool FocusCausesSelection
		{
			get {return _FocusCausesSelection;}
			set
			{
				_FocusCausesSelection = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("Whether or not the object is currently selected.")]
		public bool Preview
		{
			get {return _Preview;}
			set
			{
				_Preview = value;
				// In preview, or without an object, the icon is disabled. Otherwise it is enabled
				// only when some state variable is readable and not flagged as a resource, or when
				// the object is of the Output type.
				if ( _Preview || _Object == null )
				{
					Enabled = false;
				}
				else
				{
					Enabled = false;
					foreach ( TELTANEX.VALRIBEX.Storage.StateVariable sv in _Object.StateVariables.Collection )
					{
						if ( sv.IsReadable && ( sv.Flags & Foundation.StateVariableFlags.Resource ) == 0 )
						{
							Enabled = true;
							break;
						}
					}
					if ( _Object.Type == UberRackObject.ObjectType.Output )
						Enabled = true;
				}
				_IconChanged = true;
				InvalidateEx();
			}
		}

		/// <summary>
		/// Hides the base BackColor. The stored color only fills the frame area in RedrawIcon,
		/// while the base control stays transparent.
		/// </summary>
		new public Color BackColor
		{
			get {return _BackColor;}
			set
			{
				_BackColor = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The color of the selection line.")]
		public Color SelectionColor
		{
			get {return _SelectionColor;}
			set
			{
				_SelectionColor = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		[Category("Appearance")]
		[Description("The color of the selection line.")]
		public Color HoverColor
		{
			get {return _HoverColor;}
			set
			{
				_HoverColor = value;
				_IconChanged = true;
				InvalidateEx();
			}
		}

		public UberRackObject Object
		{
			get {return _Object;}
			set
			{
				_Object = value;
				if ( _Object != null )
				{
					// These assignments go through the IconIndex and IconHeight setters, so a len
					// outside 1..8 keeps the old height. Enabled here counts any readable state
					// variable, resources included. Setting Preview afterwards replaces this
					// result with the stricter rule.
					IconIndex = (int)_Object.Type;
					IconHeight = (int)_Object.len;
					Enabled = false;
					foreach ( TELTANEX.VALRIBEX.Storage.StateVariable sv in _Object.StateVariables.Collection )
					{
						if ( sv.IsReadable )
						{
							Enabled = true;
							break;
						}
					}
				}
			}
		}

		[Category("Behavior")]
		[Description("Indicates if the button should appear pressed.")]
		public bool IsPressable
		{
			get {return _IsPressable;}
			set
			{
				_IsPressable = value;
				// Turning pressing off while pressed releases the button and redraws. Other
				// changes need no redraw.
				if ( !value && _Pressed )
				{
					_Pressed = false;
					_IconChanged = true;
					InvalidateEx();
				}

			}
		}

		public telveroObjectIcon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_IsDragable = false;

			// Selectable lets the icon take focus, which drives Selected through OnGotFocus.
			// SupportsTransparentBackColor permits the transparent base color set next.
			SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true );
			base.BackColor = Color.Transparent;
		}

		/// <summary>
        /// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The image collections are only dropped here. The images in them are not disposed.
			_Background = null;
			_Icon = null;
			_BackImages = null;
			_IconImages = null;
			_Object = null;

			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Marking the icon dirty on every InvalidateEx means any invalidation rebuilds _Icon on
		/// the next draw.
		/// </summary>
		public override void InvalidateEx()
		{
			_IconChanged = true;
			base.InvalidateEx();
		}

		/// <summary>
		/// Composes off screen in premultiplied ARGB: the base background first, then the DrawFast
		/// layers, then the base highlight. The result is copied to the target in one unscaled
		/// draw, and both temporaries are disposed afterwards.
		/// </summary>
		public override void Draw( Graphics gr )
		{
			// unmake this transparent
			UndoExTransparentStyle();

            Bitmap flatBmp = new Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics g = System.Drawing.Graphics.FromImage( flatBmp );
			DrawBackground( flatBmp, g );
			DrawFast( g );

			DrawHighlightImage( g, flatBmp, ClientRectangle );

			gr.DrawImageUnscaled( flatBmp, 0, 0, Width, Height );

			g.Dispose();
			flatBmp.Dispose();
		}

		/// <summary>
		/// The layer order is icon, selection outline, hover wash, then the preview wash on top.
		/// The base fast background is skipped in design mode.
		/// </summary>
		public void DrawFast( Graphics gr )
		{
			if ( !DesignMode )
			{
				DrawFastBackground( gr );
			}

			if ( _IconChanged )
				RedrawIcon();

			gr.DrawImageUnscaledAndClipped( _Icon, ClientRectangle );

			if ( _Selected )
			{
				Pen p = new Pen( _SelectionColor );
				// Width-1 and Height-1 keep the outline on the one-pixel border that the size
				// setters reserve.
				gr.DrawRectangle( p, 0, 0, Width - 1, Height - 1 );
			}

			if ( MouseHovering )
			{
				SolidBrush b = new SolidBrush( _HoverColor );
				// The wash covers only the inside of the border, so a selection outline stays
				// visible.
				gr.FillRectangle( b, 1, 1, Width - 2, Height - 2 );
			}

			if ( _Preview )
			{
				SolidBrush b = new SolidBrush( Color.FromArgb( 128, Color.White ) );
				gr.FillRectangle( b, 1, 1, Width - 2, Height - 2 );
			}
		}

        public void RedrawIcon()
		{
			// Each early return leaves _IconChanged true, so the rebuild is retried on every draw,
			// and the old _Icon is drawn until the images and index are valid.
			if ( _IconIndex < 0 )
				return;
			if ( _BackImages == null || _BackImages.Count < _IconHeight )
				return;
			if ( _IconImages == null || _IconImages.Count < _IconIndex + 1 )
				return;

			int iconOffsetFromBackImage = 0;

			if ( _Icon != null )
				_Icon.Dispose();

			_Icon = new Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics g = System.Drawing.Graphics.FromImage( _Icon );
			g.Clear( Color.Transparent );

			// Draw the backcolored colored rectangle
			g.FillRectangle( new SolidBrush( _BackColor ),
				1, 1, _BackImages[_IconHeight-1].Image.Width, _BackImages[_IconHeight-1].Image.Height );

			// The pressed look draws a copy of the frame rotated 180 degrees, and the icons move
			// one pixel right and down.
			if ( _Pressed )
			{
				Image i = (System.Drawing.Image)(_BackImages[_IconHeight-1].Image.Clone());
				i.RotateFlip(RotateFlipType.Rotate180FlipNone);
				g.DrawImage( i, 1, 1, i.Width, i.Height );
				iconOffsetFromBackImage = 1;
			}
			else
				g.DrawImage( _BackImages[_IconHeight-1].Image, 1, 1, _BackImages[_IconHeight-1].Image.Width, _BackImages[_IconHeight-1].Image.Height );

			int iconX = iconOffsetFromBackImage;
			int iconY = iconOffsetFromBackImage;

			// Centers the icon horizontally. For example, Width 46 and icon width 32 give
			// (46-32)/2 = 7, or 8 when pressed.
			iconX += ( Width - _IconImages[_IconIndex].Image.Width ) / 2;
			iconY += ( Width - _IconImages[IconIndex].Image.Height ) / 2;

            // Draws the same icon _IconHeight times, each _IconImageOffset lower. With 3 copies
            // and offset 50, they start at iconY, iconY+50 and iconY+100.
            for ( int i = 0; i < _IconHeight; i++ )
				g.DrawImage( _IconImages[_IconIndex].Image, iconX, iconY+i*_IconImageOffset, _IconImages[_IconIndex].Image.Width, _IconImages[_IconIndex].Image.Height );

			if ( !Preview && !Enabled )
			{
				// Don't show the 'disabled' look if we're preview mode
				g.FillRectangle( new SolidBrush( Color.FromArgb( 96, Color.Gray ) ), 1, 1, Width - 2, Height - 2 );
			}

			g.Dispose();

			// Cleared only after a complete rebuild.
			_IconChanged = false;
		}

		/// <summary>
		/// Enabled controls the gray disabled wash, so the icon must be rebuilt.
		/// </summary>
		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged (e);

			_IconChanged = true;
			InvalidateEx();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			_IconChanged = true;
			InvalidateEx();

			base.OnSizeChanged(e);
		}

		/// <summary>
		/// When FocusCausesSelection is true, gaining focus selects the icon and losing focus
		/// deselects it.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			if ( _FocusCausesSelection )
			{
				Selected = true;
				_IconChanged = true;
				InvalidateEx();
			}
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if ( _FocusCausesSelection )
			{
				Selected = false;
				_IconChanged = true;
				InvalidateEx();
			}
			base.OnLostFocus(e);
		}

		/// <summary>
		/// Press state is tracked only while IsPressable is true. Mouse down and up switch the
		/// rotated pressed look on and off.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if ( _IsPressable )
			{
				_Pressed = true;
				_IconChanged = true;
				InvalidateEx();
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if ( _IsPressable )
			{
				_Pressed = false;
				_IconChanged = true;
				InvalidateEx();
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// Return raises DoubleClick and Space raises Click. Returning true keeps these keys from
		/// the base handling, and every other key goes to the base.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			switch ( keyData )
			{
				case Keys.Return:
					OnDoubleClick( new EventArgs() );
					return true; // don't pass along base message
				case Keys.Space:
					OnClick( new EventArgs() );
					return true;
				default:
					break;
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}
	}


	/// <summary>
	/// Typed wrapper over CollectionBase. The indexer casts each entry and throws for an index
	/// outside the list.
	/// </summary>
	[ Serializable ]
    public class ImageCollection : System.Collections.CollectionBase
	{
		public ImageCollection()
		{
		}

		public ImageContainer this[ int index ]
		{
			get {return (ImageContainer)List[index];}
		}

		public void Add( ImageContainer image )
		{
			List.Add( image );
		}

		public int IndexOf( ImageContainer image )
		{
			return List.IndexOf( image );
		}

		public void Insert( int index, ImageContainer image )
		{
			List.Insert( index, image );
		}

	}

	/// <summary>
	/// Mutable holder of one Image, so the designer can serialize collection contents item by item.
	/// </summary>
	[ Serializable ]
	[ TypeConverter( typeof( ImageContainerConverter ) ) ]
    public class ImageContainer
	{
		private Image _Image;

		public ImageContainer()
		{
		}


		public Image Image
		{
			get {return _Image;}
			set {_Image = value;}
		}
	}

    /// <summary>
    /// Lets designer serialization emit a call to the public parameterless constructor. isComplete
    /// is false, so the properties such as Image are serialized separately.
    /// </summary>
    internal class ImageContainerConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return new InstanceDescriptor( value.GetType().GetConstructor( new Type[] {} ), null, false );
			
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
