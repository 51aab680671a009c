/*
 * A fixed grid of 13 columns by 8 rows of telveroObjectIcon controls shows a virtual device's
 * objects. The panel draws arrow triangles beside occupied cells and handles double-click to open
 * an object's form, arrow-key moves between visible enabled icons, and copy and paste of an
 * object's values. The static constructor loads the images once from embedded resources, and every
 * panel shares them. Construction or setting FormType rebuilds all 104 hidden icons with that form
 * type's pixel offsets. Configure then shows and places one icon per object. Node must be set
 * before any double-click, because the handler reads it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace VALVAVEL.telvero.UberRack
{
	public class telveroObjectIconPanel : TELTANEX.VALRIBEX.Controls.TeltaNexControl, TELTANEX.VALRIBEX.Controls.IDrawFastControl
	{
		private const uint PRESET_COPY_ID = 0xF0F0F0F0;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip Tooltips;

		/// <summary>
		/// Eight frame images. The index is the icon height minus one, which is how
		/// telveroObjectIcon picks its frame.
		/// </summary>
		private static string[] _BackImageNames = { "border1.png", 
													  "border2.png",
													  "border3.png",
													  "border4.png",
													  "border5.png",
													  "border6.png",
													  "border7.png",
													  "border8.png" };
		private static string[] _TabletBackImageNames = { "border1-tablet.png", 
															"border2-tablet.png",
															"border3-tablet.png",
															"border4-tablet.png",
															"border5-tablet.png",
															"border6-tablet.png",
															"border7-tablet.png",
															"border8-tablet.png" };

		private Foundation.FormTypes _FormType = Foundation.FormTypes.Control;

		/// <summary>
		/// Static, so the images are loaded once and shared by every panel and icon. The entries
		/// follow the order of UberRackObject.ObjectImageName, which icon indexes refer to.
		/// </summary>
		private static ImageCollection _IconImages = new ImageCollection();
		private static ImageCollection _BackImages = new ImageCollection();
		private static ImageCollection _TabletBackImages = new ImageCollection();

		private UberRackNode _Node;

		private const int ROWS = 8;
		private const int COLS = 13;

		/// <summary>
		/// Pixel top of each row and pixel left of each column, filled by initializeConfiguration.
		/// </summary>
		private int[] _RowOffsets;
		private int[] _ColumnOffsets;

		/// <summary>
		/// Indexed [column, row], where the column is the object's Column minus 2.
		/// </summary>
		private telveroObjectIcon[,] _Icons = new telveroObjectIcon[COLS,ROWS];

		/// <summary>
		/// Keyboard cursor. It stays -1 until an icon is entered, and ProcessCmdKey passes keys to
		/// the base until then.
		/// </summary>
		private int _Row = -1;
		private int _Col = -1;
		private System.Windows.Forms.ContextMenu IconMenu;
		private TELTANEX.VALRIBEX.Controls.TeltaNexMenuItem CopyIconMenu;
		private TELTANEX.VALRIBEX.Controls.TeltaNexMenuItem PasteIconMenu;
		/// <summary>
		/// Point[3] triangles rebuilt by Configure and emptied by Clear.
		/// </summary>
		private System.Collections.ArrayList _ProgIconArrows = new ArrayList();

		public UberRackNode Node
		{
			set {_Node = value;}
		}

		public Foundation.FormTypes FormType
		{
			get {return _FormType;}
			set
			{
				_FormType = value;
				// Replaces every icon with a fresh hidden one, so Configure has to run again
				// afterwards to show objects.
				initializeConfiguration();
			}
		}

		static telveroObjectIconPanel()
		{
			Assembly a = Assembly.GetAssembly(typeof( telveroObjectIcon ));

			foreach ( string icon in UberRackObject.ObjectImageName )
			{
				ImageContainer ic = new ImageContainer();
				// GetManifestResourceStream returns null for a missing name, and the Bitmap
				// constructor then fails inside the static constructor.
				ic.Image = new Bitmap( a.GetManifestResourceStream("VALVAVEL.telvero.UberRack.Images.ObjectIcons."+icon)  );
				_IconImages.Add( ic );
			}
			foreach ( string backImage in _BackImageNames )
			{
				ImageContainer ic = new ImageContainer();
				ic.Image = new Bitmap( a.GetManifestResourceStream( "VALVAVEL.telvero.UberRack.Images.ObjectIcons." + backImage ) );
				_BackImages.Add( ic );
			}
			foreach ( string backImage in _TabletBackImageNames )
			{
				ImageContainer ic = new ImageContainer();
				ic.Image = new Bitmap( a.GetManifestResourceStream( "VALVAVEL.telvero.UberRack.Images.ObjectIcons." + backImage ) );
				_TabletBackImages.Add( ic );
			}
		}

		public telveroObjectIconPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_IsDragable = false;

			// The panel itself cannot take focus, so focus goes to its icons.
			SetStyle( ControlStyles.Selectable, false );

			initializeConfiguration();
		}

		/// <summary>
        /// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooks both handlers from each icon, disposes the icons only when disposing, and
			// then removes all children.
			foreach ( telveroObjectIcon icon in _Icons )
			{
				icon.DoubleClick -= new System.EventHandler(Icons_DoubleClick);
				icon.Enter -= new EventHandler(Icons_Enter);
				if ( disposing )
					icon.Dispose();
			}

			base.Controls.Clear();

			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Calling the base class OnPaint
			base.OnPaint(e);

		}
		public override void Draw( Graphics gr )
		{
			DrawFast( gr );
		}

		/// <summary>
		/// Arrows are drawn first and the child icons over them. Children are not drawn in design
		/// mode.
		/// </summary>
		public void DrawFast( Graphics gr )
		{
			SolidBrush textBrush = new SolidBrush(System.Drawing.Color.FromArgb( 96, 96, 96 ) );

			foreach ( Point[] pt in _ProgIconArrows )
				gr.FillPolygon( textBrush, pt );

			if ( !DesignMode )
			{
				TELTANEX.VALRIBEX.Controls.IHProContainerHelper.DrawChildControls( gr, ClientRectangle, base.Controls );
			}
		}

		private void initializeConfiguration()
		{
			int doubleWidthOffset = 0; // 36 for control, 42 for tablet

			switch ( _FormType )
			{
				case Foundation.FormTypes.Tablet :
					_RowOffsets = new int[] { 0, 60, 120, 180, 240, 300, 360, 420 };
					// The large step after the sixth column (265 to 398 here, and 227 to 333
					// below) splits the grid into two blocks.
					_ColumnOffsets = new int[] { 0, 53, 106, 159, 212, 265, 398, 451, 504, 557, 610, 663, 716 };
					doubleWidthOffset = 42;
					break;

				default :
					_RowOffsets = new int[] { 0, 50, 100, 150, 200, 250, 300, 350 };
					_ColumnOffsets = new int[] { 0, 45, 90, 136, 181, 227, 333, 379, 426, 472, 517, 562, 608 };
					doubleWidthOffset = 36;
					break;
			}
			// The size is the last offset plus one cell. For control forms this gives 608+36 = 644
			// by 350+36 = 386, and for tablets 716+42 = 758 by 420+42 = 462.
			Size = new Size( _ColumnOffsets[12] + doubleWidthOffset, _RowOffsets[7] + doubleWidthOffset );
			
			base.Controls.Clear();
			// Creates one hidden icon per cell, wired to DoubleClick and Enter, so Configure only
			// has to show and fill them.
			for ( int x = 0; x < COLS; x++ )
			{
				for ( int y = 0; y < ROWS; y++ )
				{
					_Icons[x,y] = new telveroObjectIcon();
					_Icons[x,y].Visible = false;
					_Icons[x,y].DoubleClick += new System.EventHandler(Icons_DoubleClick);
					_Icons[x,y].Enter += new EventHandler(Icons_Enter);
					base.Controls.Add( _Icons[x,y] );
				}
			}
		}

		public void Configure( TELTANEX.VALRIBEX.Storage.VirtualDevice prog, bool preview )
		{
			int len = prog.Objects.Count - 1; // Skip the device (stored in the panel) and physical layer
			SuspendLayout();

			Clear();

			UberRackVirtualDevice urprog = (UberRackVirtualDevice)prog;
			UberRackObject nextTopLevel = urprog.FindObject( 1, 0 );

			int row;
			int col;
			telveroObjectIcon icon;

			// i counts placed icons and j the collection index. When j reaches the object returned
			// by FindObject(1, 0), j skips one entry ahead. If that object is at index 0, the last
			// pass reads j = Count-1.
			for ( int i=0, j=0; i < len; i++, j++ )
			{
				UberRackObject o = (UberRackObject)prog.Objects.Collection[j];
				if ( object.ReferenceEquals( o, nextTopLevel ) ) 
				{
					o = (UberRackObject)prog.Objects.Collection[++j];
				}
				row = o.Row;
				// Object columns start at 2. A row or column outside the grid makes the array
				// access throw.
				col = o.Column - 2;

				icon = _Icons[col,row];
				icon.Visible = true;
				icon.Top = _RowOffsets[row];
				icon.Left = _ColumnOffsets[col];
				icon.TabIndex = i;

				// The background images must be assigned before Object and IconHeight, because
				// their setters size the control from _BackImages. Preview comes after Object so
				// its stricter Enabled rule wins.
				icon.BackImages = FormType == Foundation.FormTypes.Tablet ? _TabletBackImages : _BackImages;
				icon.IconImages = _IconImages;
				icon.Object = o;
				icon.ContextMenu = IconMenu;
				
				icon.IconHeight = (int)o.len;
				icon.Preview = preview;

				
				// Output objects get an index derived from ClassID, for example 21 + 217 - 217 + 1
				// = 22 for ClassID 217. Other objects use their type value.
				icon.IconIndex = (int)(o.Type == UberRackObject.ObjectType.Output ? (UberRackObject.ObjectType)( 21 + o.ClassID - 217 + 1 ) : o.Type);

				// The step equals the row pitch (50 or 60), so repeated images line up with the
				// rows the object spans.
				icon.IconImageOffset = _FormType == Foundation.FormTypes.Tablet ? 60 : 50;
				
				Tooltips.SetToolTip( icon, o.Name );

				// check to see if we need to make arrows
				for ( int kk = 0; row + kk < ROWS && kk < icon.IconHeight; kk++ )
				{
					// make arrow on right side of icon
					if ( col != 5 && col < 12 )
					{
						// One arrow per spanned row, stopping at the last grid row. No arrow
						// follows column 5, before the wide gap, or column 12, the last column.
						calculateArrowPositions( _ColumnOffsets[col], _RowOffsets[row+kk] );
					}
				}

				Debug.WriteLine( string.Format( "creating icon {0} at pos {1},{2}", o.Name, col, row ) );
			}

			ResumeLayout();

			InvalidateEx();
		}

		/// <summary>
		/// Builds a right-pointing triangle. For control forms, x=0 and y=0 give corners (38,11)
		/// and (38,24) and the tip (44,17), since 13/2 is 6 in integer division.
		/// </summary>
		private void calculateArrowPositions( int x, int y )
		{
			Point[] points = new Point[3];
			Rectangle r;
			if ( FormType == Foundation.FormTypes.Tablet )
				r = new Rectangle( x + 44, y + 14, 7, 14 );
			else
				r = new Rectangle( x + 38, y + 11, 6, 13 );

			points[0] = new Point( r.Left, r.Top );
			points[1] = new Point( r.Left, r.Bottom );
			points[2] = new Point( r.Right, r.Height/2 + r.Top );

			_ProgIconArrows.Add( points );
		}

		/// <summary>
		/// Hides all icons and drops the arrows, but leaves each icon's settings in place.
		/// </summary>
		public void Clear()
		{
			_ProgIconArrows.Clear();

			foreach ( telveroObjectIcon icon in _Icons )
				icon.Visible = false;

			InvalidateEx();
		}

		private void Icons_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicks are ignored while the node is busy.
			if ( _Node.Busy )
				return;

			UberRackObject obj = ((telveroObjectIcon)sender).Object;

			// Builds a FormId from the object's node address, virtual device index and object
			// address. The node's form factory turns it into a form, which is shown in the
			// application's control display mode.
			Utilities.TeltaNexApplication.IDisplayPanel.DisplayPanel( 
                _Node.FormFactory( new Utilities.FormId( obj.Node.Address, obj.VirtualDevice.Index, obj.Address ), Utilities.TeltaNexApplication.ControlFormDisplayMode ) );
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
		{
			bool retry;
			bool change = false;
			telveroObjectIcon newIcon;

			// Before any icon is entered, the -1 cursor makes the index throw, and the key goes to
			// the base unchanged.
			try
			{
				newIcon = _Icons[_Col,_Row];
			}
			catch ( IndexOutOfRangeException )
			{
				return base.ProcessCmdKey (ref msg, keyData);
			}

			int startCol = _Col;
			int startRow = _Row;
			int steps = 0;
			
			do
			{
				retry = false;

				switch ( keyData )
				{
					case Keys.Left:
						if ( --_Col < 0 )
							_Col = COLS-1;
						change = true;
						break;
					case Keys.Right:
						if ( ++_Col >= COLS )
							_Col = 0;
						change = true;
						break;
					case Keys.Up:
						// Up and Down step past the whole span of a visible icon. Down from an
						// icon at row 2 with height 3 lands on row 5, and rows wrap at both ends.
						_Row = newIcon.Visible ? newIcon.Object.Row-1 : _Row-1;
						if ( _Row < 0 )
							_Row = ROWS-1;
						change = true;
						break;
					case Keys.Down:
						_Row = newIcon.Visible ? newIcon.Object.Row+newIcon.IconHeight : _Row+1;
						if ( _Row >= ROWS )
							_Row = 0;
						change = true;
						break;
					case Keys.PageUp:
						_Row = 0;
						// PageUp, PageDown, Home and End jump to an edge. Then keyData becomes the
						// inward direction, so an unusable edge cell makes the retry walk inward,
						// for example right after Home.
						keyData = Keys.Down;
						change = true;
						break;
					case Keys.PageDown:
						_Row = ROWS-1;
						keyData = Keys.Up;
						change = true;
						break;
					case Keys.Home:
						_Col = 0;
						keyData = Keys.Right;
						change = true;
						break;
					case Keys.End:
						_Col = COLS-1;
						keyData = Keys.Left;
						change = true;
						break;
				}

                // Keys not handled above leave change false, so the loop ends and the key goes to
                // the base.
                if ( change )
				{
					newIcon = _Icons[_Col,_Row];
					// If no icon is both visible and enabled, the search stops after one full pass.
					if ( !(newIcon.Visible && newIcon.Enabled ) )
					{
						if ( ++steps > COLS )
						{
							// Restores the starting cursor and swallows the key, so focus stays
							// where it was.
							_Col = startCol;
							_Row = startRow;
							return true;
						}
						retry = true;
						continue;
					}
					// Select moves focus to the icon, which raises Enter and updates the cursor
					// through Icons_Enter.
					newIcon.Select();
					return true; // don't pass msg along
				}
			}while ( retry );

			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void Icons_Enter(object sender, EventArgs e)
		{
			telveroObjectIcon icon = (telveroObjectIcon)sender;
			// Keeps _Row while it lies within the entered icon's rows, so Left and Right across a
			// tall icon keep the current row. Otherwise the cursor moves to the icon's top row.
			if ( _Row < 0 || _Row < icon.Object.Row || _Row >= ( icon.Object.Row + icon.IconHeight ) )
				_Row = icon.Object.Row;
			
			_Col = icon.Object.Column-2;
		}

		private void IconMenu_Popup(object sender, EventArgs e)
		{
			// lookat the source control that was right clicked on
			telveroObjectIcon icon = (telveroObjectIcon)IconMenu.SourceControl;
				
			CopyIconMenu.Enabled = true;
			// Copy is disabled when any state variable is neither a sensor, nor developer-only,
			// nor readable.
			foreach ( UberRackSV sv in icon.Object.StateVariables.Collection )
			{
				if ( !sv.IsSensor
					&& !sv.IsDeveloperOnly
					&& !sv.IsReadable )
				{
					CopyIconMenu.Enabled = false;
					break;
				}
			}
			
			// Paste needs a clipboard format the object accepts, and it is blocked by any
			// non-sensor, non-developer-only variable that the developer may write but that is not
			// writeable.
			if ( icon.Object.IsPasteAllowed( (ushort)TELTANEX.VALRIBEX.Storage.Object.GetClipboardFormat() ) )
			{
				// Only allow paste if all the target SV's allow it
				PasteIconMenu.Enabled = true;
				foreach ( UberRackSV sv in icon.Object.StateVariables.Collection )
				{
					if ( !sv.IsSensor
						&& !sv.IsDeveloperOnly
						&& sv.DeveloperIsWritable
						&& !sv.IsWriteable )
					{
						PasteIconMenu.Enabled = false;
						break;
					}
				}
			}
			else
			{
				PasteIconMenu.Enabled = false;
			}
		}

		private void CopyIconMenu_Click(object sender, EventArgs e)
		{
			CopyActiveIcon();
		}

		private void PasteIconMenu_Click(object sender, EventArgs e)
		{
			PasteActiveIcon();
		}
		
		public void CopyActiveIcon()
		{
			// Acts only when focus is on a child icon. The object's ClassID is passed as the
			// clipboard format.
			if ( base.ActiveControl is telveroObjectIcon )
			{
				telveroObjectIcon icon = (telveroObjectIcon)base.ActiveControl;

				// Store SV vals of each SV in each object in VD
				icon.Object.CopyToClipboard( (uint)icon.Object.ClassID );
			}
		}

		public void PasteActiveIcon()
		{
			if ( base.ActiveControl is telveroObjectIcon )
			{
				telveroObjectIcon icon = (telveroObjectIcon)base.ActiveControl;
				if ( icon.Object.IsPasteAllowed( (ushort)TELTANEX.VALRIBEX.Storage.Object.GetClipboardFormat() ) )
				{
					icon.Object.PasteFromClipboard();

					// Notify all SV's that state of object has changed
					foreach ( TELTANEX.VALRIBEX.Storage.StateVariable sv in icon.Object.StateVariables.Collection )
					{
						// Each state variable gets a reset notification and then a changed
						// notification, in that order.
						sv.FireChangeNotification( this, Foundation.eSvChangeType.sChangedReset );
						sv.FireChangeNotification( this, Foundation.eSvChangeType.sChanged );
					}
				}

			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.IconMenu = new System.Windows.Forms.ContextMenu();
			this.CopyIconMenu = new TELTANEX.VALRIBEX.Controls.TeltaNexMenuItem();
			this.PasteIconMenu = new TELTANEX.VALRIBEX.Controls.TeltaNexMenuItem();
			this.Tooltips = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// IconMenu
			// 
			this.IconMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.CopyIconMenu,
																					  this.PasteIconMenu});
			this.IconMenu.Popup += new System.EventHandler(this.IconMenu_Popup);
			// 
			// CopyIconMenu
			// 
			this.CopyIconMenu.Index = 0;
			this.CopyIconMenu.Text = "Copy";
			this.CopyIconMenu.Click += new System.EventHandler(this.CopyIconMenu_Click);
			// 
			// PasteIconMenu
			// 
			this.PasteIconMenu.Enabled = false;
			this.PasteIconMenu.Index = 1;
			this.PasteIconMenu.Text = "Paste";
			this.PasteIconMenu.Click += new System.EventHandler(this.PasteIconMenu_Click);
			// 
			// telveroObjectIconPanel
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Name = "telveroObjectIconPanel";
			this.Size = new System.Drawing.Size(644, 386);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
