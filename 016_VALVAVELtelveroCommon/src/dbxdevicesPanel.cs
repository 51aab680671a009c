/*
 * Provides an icon control that draws one system object as a stack of identical icon images over a
 * background picked by channel count, plus the panel that lays such icons out in a grid. Drawing
 * goes through a cached bitmap: property setters and events set a dirty flag and invalidate, and
 * DrawFast rebuilds the cache only when that flag is set, then paints text, selection, hover and
 * preview on top each time. The panel rebuilds every icon from its object list whenever the list
 * is replaced or raises Reconfigured. Icon state is saved both as XML complex properties (the
 * background image list) and as a hashtable of plain properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Xml;
using System.Collections;

namespace VALVAVEL.telvero.Common
{
  /// <summary>
  /// Icon control bound to an ISupportObjectIcon. The object supplies the icon image, the channel
  /// count (which becomes IconHeight) and the state variables that decide whether the control is
  /// enabled. Double-click or LaunchEditor opens the object's editor form, and the current
  /// crossover band is passed on to the object first.
  /// </summary>
  public class TELVEROObjectIcon : TELTANEX.VALRIBEX.Controls.TeltaNexControl, TELTANEX.VALRIBEX.Controls.IDrawFastControl, ICrossOverBandSelection
  {
    #region Private

    private System.ComponentModel.Container components;
    /// <summary>
    /// Starts as a 1x1 placeholder and is set to null on Dispose.
    /// </summary>
    private Bitmap _Background = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
    /// <summary>
    /// Cached rendering of background, stacked icons and disabled overlay. DrawFast replaces it
    /// whenever _IconChanged is true, so it always matches the current Width and Height.
    /// </summary>
    private Bitmap _Icon = new Bitmap(1, 1);
    /// <summary>
    /// Dirty flag for _Icon. It starts true so the first paint builds the cache. Any change that
    /// affects the cached layers must set it, or the old bitmap keeps being shown.
    /// </summary>
    private bool _IconChanged = true;
    /// <summary>
    /// Only becomes true while IsPressable is set and the mouse button is down. It makes DrawFast
    /// draw the background rotated 180 degrees and shift the icons by one pixel.
    /// </summary>
    private bool _Pressed = false;
    private TELVEROImageCollection _BackImages;
    private Image _IconImage;
    private int _IconImageOffset = 10;
    /// <summary>
    /// Number of stacked icon images, and also the 1-based index into _BackImages for the
    /// background. The IconHeight setter keeps it at 1 or more, but ReadProperties assigns it
    /// directly.
    /// </summary>
    private int _IconHeight = 1;
    private string _IconText = "";
    private bool _Preview = false;
    private bool _Selected = false;
    /// <summary>
    /// Other icons whose hover state follows this one on mouse enter and leave. The list may
    /// contain this icon itself.
    /// </summary>
    private List<TELVEROObjectIcon> _Siblings = new List<TELVEROObjectIcon>();
    private bool _FocusCausesSelection = true;
    private Color _SelectionColor = Color.White;
    /// <summary>
    /// Area used for the disabled overlay, the selection outline, the hover fill and the preview
    /// fill.
    /// </summary>
    private Rectangle _SelectionRectangle = new Rectangle(1, 1, 39, 39);
    private Color _HoverColor = Color.FromArgb(64, 255, 255, 255);
    private ISupportObjectIcon _Object;
    private bool _IsPressable;
    /// <summary>
    /// Band written into the attached object on double-click when the object implements
    /// ICrossOverBandSelection.
    /// </summary>
    private ushort _currentBand;

    #endregion

    #region Public

    /// <summary>
    /// Class Block Name constant.
    /// </summary>
    public override string HappyClassName
    {
      get
      {
        return "telvero Object Icon";
      }
    }

    /// <summary>
    /// Class Block Version constant.
    /// </summary>
    public override double Version
    {
      get
      {
        return 1.0;
      }
    }

    /// <summary>
    /// The Background Image of the state.
    /// </summary>
    [Category("Appearance")]
    [Description("The background images for the various icon sizes.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue(null)]
    public TELVEROImageCollection BackImages
    {
      get
      {
        return _BackImages;
      }
      set
      {
        _BackImages = value;

        // Index IconHeight - 1 needs at least IconHeight entries; otherwise the size is left
        // unchanged. The extra 2 pixels leave a one-pixel border, because the background is drawn
        // at (1,1). Example: IconHeight 3 with a 40x120 third image gives a 42x122 control.
        if ((_BackImages != null) && (_BackImages.Count >= _IconHeight))
        {
          this.Width = _BackImages[_IconHeight - 1].Image.Width + 2;
          this.Height = _BackImages[_IconHeight - 1].Image.Height + 2;
        }

        _IconChanged = true;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Icon Image.
    /// </summary>
    [Category("Appearance")]
    [Description("The icon image to display. (Will be overridden when an Object is attached.)")]
    [DefaultValue(null)]
    public Image IconImage
    {
      get
      {
        return _IconImage;
      }
      set
      {
        _IconImage = value;
        _IconChanged = true;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The amount of pixels between the icons.
    /// </summary>
    [Category("Appearance")]
    [Description("The amount of pixels between each image.")]
    [DefaultValue(10)]
    public int IconImageOffset
    {
      get
      {
        return _IconImageOffset;
      }
      set
      {
        _IconImageOffset = value;
        _IconChanged = true;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Icon Height.
    /// </summary>
    [Category("Appearance")]
    [Description("The number of icons to draw.")]
    [DefaultValue(1)]
    public int IconHeight
    {
      get
      {
        return _IconHeight;
      }
      set
      {
        // Values below 1 are ignored. This protects the IconHeight - 1 index used here and in
        // DrawFast.
        if (value >= 1)
        {
          _IconHeight = value;

          // The size follows the background image that matches the new height, as in the
          // BackImages setter. Example: going from 1 to 2 channels picks _BackImages[1].
          if ((_BackImages != null) && (_IconHeight > 0) && (_BackImages.Count >= _IconHeight))
          {
            this.Width = _BackImages[_IconHeight - 1].Image.Width + 2;
            this.Height = _BackImages[_IconHeight - 1].Image.Height + 2;
          }

          _IconChanged = true;
          InvalidateEx();
        }
      }
    }

    /// <summary>
    /// The Icon Text.
    /// </summary>
    public string IconText
    {
      get
      {
        return _IconText;
      }
      // Setting this does not invalidate, so new text shows only on the next repaint triggered by
      // something else.
      set
      {
        _IconText = value;
      }
    }

    /// <summary>
    /// The Icon Siblings.
    /// </summary>
    public List<TELVEROObjectIcon> Siblings
    {
      get
      {
        return _Siblings;
      }
      set
      {
        _Siblings = value;
      }
    }

    /// <summary>
    /// Whether or not the Icon focus causes selection.
    /// </summary>
    [Category("Appearance")]
    [Description("Whether or not focus causes changes to selection.")]
    [DefaultValue(true)]
    public bool FocusCausesSelection
    {
      get
      {
        return _FocusCausesSelection;
      }
      set
      {
        _FocusCausesSelection = value;
        InvalidateEx();
      }
    }

    /// <summary>
    /// Whether or not the Icon is in Preview mode.
    /// </summary>
    [Category("Appearance")]
    [Description("Whether or not the object is currently in preview mode.")]
    [DefaultValue(false)]
    public bool Preview
    {
      get
      {
        return _Preview;
      }
      set
      {
        _Preview = value;

        // Preview mode, or no attached object, always disables the icon.
        if ((_Preview) || (_Object == null))
        {
          this.Enabled = false;
        }
        else
        {
          // Outside preview, the icon is enabled only if at least one state variable is readable
          // and does not have the HIDDEN flag. Unlike the Object setter, this ignores
          // AlwaysAllowEdit.
          Enabled = false;

          foreach (TELTANEX.VALRIBEX.Storage.StateVariable sv in _Object.StateVariables.Collection)
          {
            if ((sv.IsReadable) && (((UInt32)sv.Flags & (UInt32)TELTANEX.VALRIBEX.Storage.SV_Flags.HIDDEN) == 0))
            {
              Enabled = true;
              break;
            }
          }
        }

        InvalidateEx();
      }
    }

    /// <summary>
    /// Whether or not the Icon is currently selected.
    /// </summary>
    [Category("Appearance")]
    [Description("Whether or not the object is currently selected.")]
    [DefaultValue(false)]
    public bool Selected
    {
      get
      {
        return _Selected;
      }
      set
      {
        _Selected = value;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Selection Color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the selection line.")]
    [DefaultValue(typeof(Color), "White")]
    public Color SelectionColor
    {
      get
      {
        return _SelectionColor;
      }
      set
      {
        _SelectionColor = value;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Selection Rectangle.
    /// </summary>
    [Category("Appearance")]
    [Description("The rectangle to use to draw the Selection region.")]
    [DefaultValue(typeof(Rectangle), "1, 1, 39, 39")]
    public Rectangle SelectionRectangle
    {
      get
      {
        return _SelectionRectangle;
      }
      set
      {
        _SelectionRectangle = value;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Hover Color.
    /// </summary>
    [Category("Appearance")]
    [Description("The color of the selection line.")]
    [DefaultValue(typeof(Color), "0x40FFFFFF")]
    public Color HoverColor
    {
      get
      {
        return _HoverColor;
      }
      set
      {
        _HoverColor = value;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The Back Color.
    /// </summary>
    [DefaultValue(typeof(Color), "Transparent")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
        _IconChanged = true;
        InvalidateEx();
      }
    }

    /// <summary>
    /// The corresponding system object.
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ISupportObjectIcon Object
    {
      get
      {
        return _Object;
      }
      set
      {
        _Object = value;

        // Assigning null leaves IconHeight, Enabled and the size as they were.
        if (_Object != null)
        {
          // Enable the control if the attached object has an enabled SV.
          IconHeight = _Object.TotalChannels;
          this.Enabled = false;

          // Here any readable state variable enables the icon, whether or not it is hidden. This
          // differs from the Preview setter.
          foreach (TELTANEX.VALRIBEX.Storage.StateVariable sv in _Object.StateVariables.Collection)
          {
            if (sv.IsReadable)
            {
              this.Enabled = true;
              break;
            }
          }

          // AlwaysAllowEdit overrides the state-variable check and enables the icon even if none
          // is readable.
          if(_Object.AlwaysAllowEdit)
          {
            this.Enabled = true;
          }
        }
      }
    }

    /// <summary>
    /// Whether or not the Icon is pressable.
    /// </summary>
    [Category("Behavior")]
    [Description("Indicates if the button should appear pressed.")]
    [DefaultValue(false)]
    public bool IsPressable
    {
      get
      {
        return _IsPressable;
      }
      set
      {
        _IsPressable = value;

        // Clearing IsPressable while the icon is shown pressed releases it at once, so it cannot
        // stay stuck in the pressed look.
        if ((!value) && (_Pressed))
        {
          _Pressed = false;
          _IconChanged = true;
          InvalidateEx();
        }
      }
    }

    #endregion

    #region Construction/Destruction

    public TELVEROObjectIcon()
      : base()
    {
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();

      // ResizeRedraw repaints after each resize. Selectable lets the icon take focus, which drives
      // selection through OnGotFocus and OnLostFocus.
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.Selectable, true);
      // The SupportsTransparentBackColor style must be set before the next line, because WinForms
      // rejects a transparent BackColor on a control without that style.
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      base.BackColor = Color.Transparent;

      Highlight = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // These references are only dropped here; they are not disposed.
      _Background = null;
      _Icon = null;
      _BackImages = null;
      _IconImage = null;
      _Object = null;

      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Designer Generated Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    #endregion

    #region Fast Drawing

    /// <summary>
    /// Full paint path. It renders the parent background into an off-screen bitmap, lets DrawFast
    /// paint the icon layers over it, then copies the finished bitmap to the target in one call.
    /// The temporary bitmap and its Graphics are disposed before returning.
    /// </summary>
    public override void Draw(Graphics gr)
    {
      // Undo the Control's Extended Stetch here if we haven't already for performance reasons.
      UndoExTransparentStyle();

      // Draw the Background active on the Icon and send it to the screen.
      Bitmap BackGround = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
      Graphics gs = Graphics.FromImage(BackGround);
      DrawBackground(BackGround, gs);

      DrawFast(gs);
      gr.DrawImageUnscaled(BackGround, 0, 0, this.Width, this.Height);

      gs.Dispose();
      BackGround.Dispose();
    }

    /// <summary>
    /// Paints the control in layers. The cached _Icon bitmap (background image, stacked icons and
    /// disabled overlay) is rebuilt only when _IconChanged is set. Text, selection outline, hover
    /// fill and preview fill are drawn fresh on every call, so changing them only needs an
    /// invalidate.
    /// </summary>
    public void DrawFast(Graphics gr)
    {
      // Draw the Background Image.
      if (!DesignMode)
      {
        DrawFastBackground(gr);
      }

      // Update the Icon?
      if (_IconChanged)
      {
        // The flag is cleared before rebuilding, so a change made during this paint marks the
        // cache dirty again.
        _IconChanged = false;

        if (_Icon != null)
        {
          _Icon.Dispose();
        }

        _Icon = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
        Graphics gs = Graphics.FromImage(_Icon);

        // Get the corresponding background image.
        Image BackgroundImage = null;

        // Same rule as the setters: background index IconHeight - 1, and no background if the
        // collection has fewer entries.
        if ((_BackImages != null) && (_BackImages.Count >= _IconHeight))
        {
          BackgroundImage = _BackImages[_IconHeight - 1].Image;
        }

        // Get the Object Icon.
        if (_Object != null)
        {
          // When an object is attached, its icon replaces whatever IconImage was set, and the
          // field is overwritten on every rebuild.
          _IconImage = _Object.IconImage;
        }

        int BackgroundImageOffset = 0;

        // Draw the Background Image.
        if (BackgroundImage != null)
        {
          if (_Pressed)
          {
            // The pressed look works on a clone, so rotating it does not change the shared image
            // held in the collection.
            Image TempImage = (Image)BackgroundImage.Clone();

            TempImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            gs.DrawImageUnscaledAndClipped(TempImage, new Rectangle(1, 1, TempImage.Width, TempImage.Height));
            // Shifts the stacked icons by one pixel in each direction while pressed, together with
            // the rotated background.
            BackgroundImageOffset = 1;
          }
          else
          {
            gs.DrawImageUnscaledAndClipped(BackgroundImage, new Rectangle(1, 1, BackgroundImage.Width, BackgroundImage.Height));
          }
        }


        // Draw the Icon Image.
        if (_IconImage != null)
        {
          int OffsetX = BackgroundImageOffset,
              OffsetY = BackgroundImageOffset;

          // Centers the icon horizontally in the control.
          OffsetX += (Width - _IconImage.Width) / 2;
          OffsetY += (Width - _IconImage.Height) / 2;

          // Draws IconHeight copies of the icon straight down, each one step of icon height plus
          // IconImageOffset. Example: a 16-pixel icon with offset 10 and IconHeight 3 puts the
          // tops at OffsetY, OffsetY+26 and OffsetY+52.
          for (int y = 0; y < _IconHeight; y++)
          {
            gs.DrawImageUnscaledAndClipped(_IconImage, new Rectangle(OffsetX, OffsetY + (y * (_IconImageOffset + _IconImage.Height)), _IconImage.Width, _IconImage.Height));
          }
        }

        // Draw the Invalid image.
        if (!Preview && !Enabled)
        {
          gs.FillRectangle(new SolidBrush(Color.FromArgb(96, Color.Gray)), _SelectionRectangle);
        }
      }

      // Copies the cached icon over whatever the background step already painted.
      gr.DrawImageUnscaled(_Icon, 0, 0, this.Width, this.Height);

      // Draw the Icon Text. (Text under the icon.)
      if (IconText != "")
      {
        Font TickFont = new Font("Arial Narrow", 10, FontStyle.Regular, GraphicsUnit.Pixel);
        Brush tb = new SolidBrush(Color.Black);
        RectangleF rf = new RectangleF(0, 1, this.Width, 20);
        StringFormat sf = new StringFormat();

        sf.Alignment = StringAlignment.Center;
        gr.DrawString(IconText, TickFont, tb, rf, sf);
      }

      // Draw the selection rectangle.
      if (_Selected)
      {
        gr.DrawRectangle(new Pen(_SelectionColor), _SelectionRectangle);
      }

      // Hover Rectangle.
      if (MouseHovering)
      {
        // Hover is drawn every paint from MouseHovering, which the sibling handlers set on other
        // icons too.
        gr.FillRectangle(new SolidBrush(_HoverColor), _SelectionRectangle);
      }

      // Preview Rectangle.
      if (_Preview)
      {
        gr.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), _SelectionRectangle);
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Enabled decides the cached disabled overlay, so the cache must be rebuilt.
    /// </summary>
    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);

      _IconChanged = true;
      InvalidateEx();
    }

    /// <summary>
    /// The cache bitmap is sized to the control, so a resize forces a new one.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);

      _IconChanged = true;
      InvalidateEx();
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);

      if (_FocusCausesSelection)
      {
        Selected = true;
      }
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);

      if (_FocusCausesSelection)
      {
        Selected = false;
      }
    }

    protected override void OnDoubleClick(EventArgs e)
    {
      // The current band reaches the attached object only if the object supports band selection.
      // It is copied before the DoubleClick event and the editor launch, so both see the updated
      // band.
      ICrossOverBandSelection cobs = _Object as ICrossOverBandSelection;
      
      if (cobs != null)
      {
        cobs.CurrentBand = _currentBand;
      }   

      base.OnDoubleClick(e);
      LaunchEditor();
    }

    /// <summary>
    /// Does nothing without an object. Otherwise it builds a FormId from the object's node, virtual
    /// device and object address parts, asks the object's node for the form in the application's
    /// control display mode, and shows it through the application display panel.
    /// </summary>
    public void LaunchEditor()
    {
      if (Object != null)
      {
        Utilities.TeltaNexApplication.IDisplayPanel.DisplayPanel(Object.Node.FormFactory(new Utilities.FormId(Object.IQAddress.node, Object.IQAddress.vd, Object.IQAddress.obj), Utilities.TeltaNexApplication.ControlFormDisplayMode));
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);

      // Mouse down always selects the icon. Focus loss can clear the selection later when
      // FocusCausesSelection is true.
      _Selected = true;

      if (_IsPressable)
      {
        _IconChanged = true;
        _Pressed = true;
      }

      // A single invalidate covers both the selection change and the pressed look.
      InvalidateEx();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);

      if (_IsPressable)
      {
        _IconChanged = true;
        _Pressed = false;
        InvalidateEx();
      }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);

      // Set all the Siblings to Hover as well.
      foreach (TELVEROObjectIcon icon in _Siblings)
      {
        icon.MouseHovering = this.MouseHovering;
        icon.InvalidateEx();
      }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);

      // Remove Hover from all Siblings as well.
      foreach (TELVEROObjectIcon icon in _Siblings)
      {
        // This icon is skipped here, and its own hover state is left to the base class.
        if (icon != this)
        {
          icon.MouseHovering = this.MouseHovering;
          icon.InvalidateEx();
        }
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Stays true for the arrow keys, so they are reported as handled and never reach the base
      // class.
      bool ret = true;

      // intercept the RETURN and SPACEBAR keys
      switch (keyData)
      {
        case (Keys.Return):
          {
            // Calling the base method raises the DoubleClick event without running this class's
            // override, so the band copy and LaunchEditor are not run by the Return key.
            base.OnDoubleClick(new EventArgs());
            break;
          }
        case (Keys.Space):
          {
            base.OnClick(new EventArgs());
            break;
          }
      }

      // intercept the arrow keys
      if (((Int32)msg.WParam < 37) || ((Int32)msg.WParam > 40))
      {
        ret = base.ProcessCmdKey(ref msg, keyData);
      }

      return ret;
    }

    #endregion

    #region File IO

    /// <summary>
    /// Writes a ComplexProperties element tagged with type and version. It holds one BackImage
    /// element per collection entry, with its position and its image librarian handle, then the
    /// base class's complex properties. An entry whose image is not known to the librarian is
    /// written without an Image attribute.
    /// </summary>
    public override void WriteComplexProperties(XmlTextWriter w)
    {
      w.WriteStartElement("ComplexProperties");

      // Write a Tag to indicate a compatible object.
      w.WriteAttributeString("Tag", string.Format("{0}_{1:0.0##}", typeof(TELVEROObjectIcon).ToString(), Version.ToString()));

      // Write out the BackImage collection.
      w.WriteStartElement("BackImages");
      if (BackImages != null)
      {
        for (int i = 0; i < BackImages.Count; i++)
        {
          w.WriteStartElement("BackImage");
          w.WriteAttributeString("Index", i.ToString());

          // Write out the Object's Icon.
          TELTANEX.VALRIBEX.Controls.ImageInfoItem ii = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.LookupResource(BackImages[i].Image, TELTANEX.VALRIBEX.Controls.ResType.BITMAP);

          if (ii != null)
          {
            w.WriteAttributeString("Image", ii.Handle.ToString());
          }
          w.WriteEndElement();
        }
      }

      w.WriteEndElement();

      base.WriteComplexProperties(w);

      w.WriteEndElement();
    }

    /// <summary>
    /// Reads the BackImages block only when the tag matches this type and version; any other tag
    /// goes to the base class. Reading stops at an empty BackImages element or at its end tag. The
    /// Index attribute is not read, so images land in file order.
    /// </summary>
    public override void ReadComplexProperties(XmlTextReader r, string tag)
    {
      if (tag == string.Format("{0}_{1:0.0##}", typeof(TELVEROObjectIcon).ToString(), Version.ToString()))
      {
        while (r.Read())
        {
          if ((r.Name == "BackImages") && (r.IsEmptyElement))
          {
            break;
          }
          else if (r.NodeType == XmlNodeType.Element)
          {
            switch (r.Name)
            {
              case "BackImage":
                {
                  // A missing or unparsable handle becomes -1 and is still passed to the
                  // librarian.
                  Int32 li = Utilities.Safe.ToInt(r.GetAttribute("Image"), -1);

                  // Maps a saved handle to its current handle before loading the image.
                  li = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.GetForwardingHandle(li);

                  Image Zones = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.GetImage(li, false);
                  // Images are appended to the collection, which is created if absent. It must be
                  // empty to keep the saved order.
                  if (_BackImages == null)
                  {
                    _BackImages = new TELVEROImageCollection();
                  }
                  BackImages.Add(new ImageContainer(Zones));
                  break;
                }
            }
          }
          else if ((r.NodeType == XmlNodeType.EndElement) && (r.Name == "BackImages"))
          {
            break;
          }
        }
      }
      else
      {
        base.ReadComplexProperties(r, tag);
      }
    }

    /// <summary>
    /// Write out the properties for this object.
    /// </summary>
    /// <param name="h">Hashtable to write to.</param>
    public override void WriteProperties(Hashtable h)
    {
      base.WriteProperties(h);

      // Write out the Object's Icon.
      TELTANEX.VALRIBEX.Controls.ImageInfoItem ii = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.LookupResource(IconImage, TELTANEX.VALRIBEX.Controls.ResType.BITMAP);

      // ReadProperties accepts only this exact version string value, so it must stay in step with
      // the Version property.
      h.Add("Version", Version.ToString());
      h.Add("IconImage", (ii == null) ? null : ii.Handle.ToString());

      h.Add("IconImageOffset", IconImageOffset.ToString());
      h.Add("IconHeight", IconHeight.ToString());
      h.Add("FocusCausesSelection", FocusCausesSelection.ToString());
      h.Add("SelectionColor", Utilities.Safe.FromColor(SelectionColor));
      h.Add("SelectionRectangleLocation", Utilities.Safe.FromPoint(SelectionRectangle.Location));
      h.Add("SelectionRectangleSize", Utilities.Safe.FromSize(SelectionRectangle.Size));
      h.Add("HoverColor", Utilities.Safe.FromColor(HoverColor));
      // The object is saved by its network address string, and ReadProperties resolves it again
      // through the control link manager.
      h.Add("Object", (Object == null) ? null : Object.IQAddress.ToString());
      h.Add("IsPressable", IsPressable.ToString());
    }

    /// <summary>
    /// Read in properties for this object.
    /// </summary>
    /// <param name="h">Hashtable to read from.</param>
    public override void ReadProperties(Hashtable h)
    {
      base.ReadProperties(h);

      double dVersion = 0.0;

      dVersion = Utilities.Safe.ToDouble(h["Version"], dVersion);

      // Only exactly 1.0 is read. A missing Version entry defaults to 0.0, and it throws like any
      // other value.
      if (dVersion == 1.0)
      {
        // A null handle keeps the current icon image; the IconImage setter is used so the cache is
        // marked dirty.
        if (h["IconImage"] != null)
        {
          Int32 li = Utilities.Safe.ToInt(h["IconImage"], -1);
          li = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.GetForwardingHandle(li);

          IconImage = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance.LookupResource(li).Image;
        }

        _IconImageOffset = Utilities.Safe.ToInt(h["IconImageOffset"], 10);
        // Assigned directly, so the setter's check for values of 1 or more and its resizing are
        // skipped.
        _IconHeight = Utilities.Safe.ToInt(h["IconHeight"], 1);
        _FocusCausesSelection = Utilities.Safe.ToBool(h["FocusCausesSelection"], true);
        _SelectionColor = Utilities.Safe.ToColor(h["SelectionColor"], Color.White);
        _SelectionRectangle.Location = Utilities.Safe.ToPoint(h["SelectionRectangleLocation"], new Point(1, 1));
        _SelectionRectangle.Size = Utilities.Safe.ToSize(h["SelectionRectangleSize"], new Size(39, 39));
        _HoverColor = Utilities.Safe.ToColor(h["HoverColor"], Color.FromArgb(64, 255, 255, 255));

        if (!string.IsNullOrEmpty((string)h["Object"]))
        {
          Utilities.IQNetAddress iqa = new Utilities.IQNetAddress((string)h["Object"]);
          TELTANEX.VALRIBEX.Storage.Object o = TELTANEX.VALRIBEX.Controls.ControlLinkManager.Instance.Object(iqa);
          // Assigned directly, not through the Object setter, so IconHeight and Enabled are not
          // recomputed from the object. A resolved object that is not an ISupportObjectIcon leaves
          // the field null.
          _Object = o as ISupportObjectIcon;
        }

        _IsPressable = Utilities.Safe.ToBool(h["IsPressable"], false);

        // The fields above bypass their setters, so the cache is marked dirty and the control
        // invalidated once here.
        _IconChanged = true;
        InvalidateEx();
      }
      else
      {
        throw new Exception("Cannot read " + HappyClassName + " of version " + dVersion.ToString("0.0##") + ". Only versions of " + Version.ToString("0.0##") + " and earlier are supported.");
      }
    }

    /// <summary>
    /// Mark this control as using an image. (Must be called after the objects's existence has been announced globally.)
    /// </summary>
    public override void MarkImages()
    {
      // Get an Image Librarian ref.
      TELTANEX.VALRIBEX.Controls.ImageLibrarian prImgLib = TELTANEX.VALRIBEX.Controls.ImageLibrarian.Instance;

      // Mark the Image as necessary...
      if (BackImages != null)
      {
        // Every background image, and the icon image below, that the librarian knows is marked
        // through its handle; images it does not know are skipped.
        foreach (ImageContainer container in BackImages)
        {
          Image img = (container == null) ? null : container.Image;

          if (img != null)
          {
            TELTANEX.VALRIBEX.Controls.ImageInfoItem ii = prImgLib.LookupResource(img, TELTANEX.VALRIBEX.Controls.ResType.BITMAP);

            if (ii != null)
            {
              prImgLib.MarkItem(ii.Handle);
            }
          }
        }
      }

      if (IconImage != null)
      {
        TELTANEX.VALRIBEX.Controls.ImageInfoItem ii = prImgLib.LookupResource(IconImage, TELTANEX.VALRIBEX.Controls.ResType.BITMAP);
        if (ii != null)
        {
          prImgLib.MarkItem(ii.Handle);
        }
      }

      base.MarkImages();
    }

    #endregion


    public event ValueChanged CurrentBandChangedEvent;

    /// <summary>
    /// Setting the band raises CurrentBandChangedEvent every time, even when the value does not
    /// change.
    /// </summary>
    public UInt16 CurrentBand
    {
      get
      {
        return _currentBand;
      }
      set
      {
        _currentBand = value;

        if (CurrentBandChangedEvent != null)
        {
          CurrentBandChangedEvent();
        }
      }
    }
  }

  [Serializable]
  public class TELVEROImageCollection : System.Collections.CollectionBase
  {
    #region public

    /// <summary>
    /// Constructor.
    /// </summary>
    public TELVEROImageCollection()
       : base()
    {
    }

    /// <summary>
    /// Gets the Image at the specified index.
    /// </summary>
    /// <value>The Image at the specified index.</value>
    new public ImageContainer this[int index]
    {
      // Read-only indexer; entries are replaced through Insert or the base list.
      get
      {
        return ((ImageContainer)(List[index]));
      }
    }

    /// <summary>
    /// Adds a Image to the Image collection.
    /// </summary>
    /// <param name="image">The Image to add.</param>
    public void Add(ImageContainer image)
    {
      List.Add(image);
    }

    /// <summary>
    /// Retrieves the index of a specified Image object in the collection.
    /// </summary>
    /// <param name="image">The Image to retrieve the index of.</param> 
    public int IndexOf(ImageContainer image)
    {
      return List.IndexOf(image);
    }

    /// <summary>
    /// Inserts a Image into the collection at a specified index.
    /// </summary>
    /// <param name="index">The zero-based index where the Image should be inserted.</param>
    /// <param name="image">The Image to insert.</param>
    public void Insert(int index, ImageContainer image)
    {
      List.Insert(index, image);
    }
    #endregion
  }

  /// <summary>
  /// Holder for one Image. Wrapping the image lets the designer edit and serialize collection
  /// entries through ImageContainerConverter.
  /// </summary>
  [Serializable]
  [System.ComponentModel.TypeConverter(typeof(ImageContainerConverter))]
  public class ImageContainer
  {
    private Image _Image;

    public ImageContainer()
    {
    }

    public ImageContainer(Image image)
    {
      _Image = image;
    }

    public Image Image
    {
      get
      {
        return _Image;
      }
      set
      {
        _Image = value;
      }
    }
  }

  /// <summary>
  /// Class to provide code generation for the image container class.
  /// </summary>
  class ImageContainerConverter : System.ComponentModel.TypeConverter
  {
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
    {
      // this converter can generate code for ImageContainer
      if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
        return true;
      return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      // to do this, we return an System.ComponentModel.Design.Serialization.InstanceDescriptor based on 
      // the appropriate constructor (in this case, the default constructor)
      if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(value.GetType().GetConstructor(System.Type.EmptyTypes), null, false);
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }

  /// <summary>
  /// Panel that creates one TELVEROObjectIcon for each object in IconObjectList whose column is in
  /// range, and places it on a grid. The Icon* properties are copied into each new icon only when
  /// the layout is rebuilt, so changing them has no effect until the list is replaced or
  /// reconfigured.
  /// </summary>
  public class TELVEROObjectIconPanel : EdgedPanel
  {
    #region Public

    /// <summary>
    /// List of icon objects that can notify its panel. Callers change the list and then call
    /// SendReconfiguredEvent so the panel rebuilds its icons.
    /// </summary>
    public class ObjectList : List<ISupportObjectIcon>
    {
      public delegate void ReconfiguredHandler(object sender);
      public event ReconfiguredHandler Reconfigured;

      public void SendReconfiguredEvent()
      {
        if (Reconfigured != null)
        {
          Reconfigured(this);
        }
      }
    }

    private ObjectList _IconObjectList;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ObjectList IconObjectList
    {
      get
      {
        return _IconObjectList;
      }
      set
      {
        // The old list is unhooked first, so its later Reconfigured events no longer rebuild this
        // panel. A new delegate removes the old handler because delegates compare equal by target
        // and method.
        if (_IconObjectList != null)
        {
          _IconObjectList.Reconfigured -= new ObjectList.ReconfiguredHandler(Reconfigured);
        }

        _IconObjectList = value;

        if (_IconObjectList != null)
        {
          _IconObjectList.Reconfigured += new ObjectList.ReconfiguredHandler(Reconfigured);
        }

        // Runs even when the new list is null, which clears every icon.
        LayoutIcons();
      }
    }

    private void Reconfigured(object sender)
    {
      LayoutIcons();
    }

    private Point _IconStartLocation = new Point(0, 0);

    [Category("Appearance"), DefaultValue(typeof(Point), "0, 0")]
    public Point IconStartLocation
    {
      get
      {
        return _IconStartLocation;
      }
      set
      {
        _IconStartLocation = value;
      }
    }

    /// <summary>
    /// Lowest column shown. It is also the column placed at IconStartLocation.X.
    /// </summary>
    private int _IconStartColumn = 1;

    [Category("Appearance"), DefaultValue(1)]
    public int IconStartColumn
    {
      get
      {
        return _IconStartColumn;
      }
      set
      {
        _IconStartColumn = value;
      }
    }

    /// <summary>
    /// Highest column shown, inclusive.
    /// </summary>
    private int _IconEndColumn = 6;

    [Category("Appearance"), DefaultValue(6)]
    public int IconEndColumn
    {
      get
      {
        return _IconEndColumn;
      }
      set
      {
        _IconEndColumn = value;
      }
    }

    private Size _IconSize = new Size(0, 0);

    [Category("Appearance"), DefaultValue(typeof(Size), "0, 0")]
    public Size IconSize
    {
      get
      {
        return _IconSize;
      }
      set
      {
        _IconSize = value;
      }
    }

    private Color _IconBackColor = Color.Black;

    [Category("Appearance"), DefaultValue(typeof(Color), "Black")]
    public Color IconBackColor
    {
      get
      {
        return _IconBackColor;
      }
      set
      {
        _IconBackColor = value;
      }
    }

    private TELVEROImageCollection _IconBackImages;

    [Category("Appearance"), DefaultValue(null)]
    public TELVEROImageCollection IconBackImages
    {
      get
      {
        return _IconBackImages;
      }
      set
      {
        _IconBackImages = value;
      }
    }

    private int _IconImageOffset = 10;

    [Category("Appearance"), DefaultValue(10)]
    public int IconImageOffset
    {
      get
      {
        return _IconImageOffset;
      }
      set
      {
        _IconImageOffset = value;
      }
    }

    private bool _IconFocusCausesSelection = true;

    [Category("Appearance"), DefaultValue(true)]
    public bool IconFocusCausesSelection
    {
      get
      {
        return _IconFocusCausesSelection;
      }
      set
      {
        _IconFocusCausesSelection = value;
      }
    }

    private Color _IconSelectionColor = Color.White;

    [Category("Appearance"), DefaultValue(typeof(Color), "White")]
    public Color IconSelectionColor
    {
      get
      {
        return _IconSelectionColor;
      }
      set
      {
        _IconSelectionColor = value;
      }
    }

    private Rectangle _IconSelectionRectangle = new Rectangle(1, 1, 39, 39);

    [Category("Appearance"), DefaultValue(typeof(Rectangle), "1, 1, 39, 39")]
    public Rectangle IconSelectionRectangle
    {
      get
      {
        return _IconSelectionRectangle;
      }
      set
      {
        _IconSelectionRectangle = value;
      }
    }

    private Color _IconHoverColor = Color.FromArgb(64, 255, 255, 255);

    [Category("Appearance"), DefaultValue(typeof(Color), "0x40FFFFFF")]
    public Color IconHoverColor
    {
      get
      {
        return _IconHoverColor;
      }
      set
      {
        _IconHoverColor = value;
      }
    }

    /// <summary>
    /// Rebuilds the icons from scratch. The current controls are cleared, then a new icon is made,
    /// configured, placed and linked to its object for each object whose column is between the
    /// start and end columns. When the panel is minimized, the icons go into _LocalControls instead
    /// of Controls. Layout is suspended for the whole rebuild.
    /// </summary>
    private void LayoutIcons()
    {
      SuspendLayout();
      if (Minimized)
      {
        _LocalControls.Clear();
      }
      else
      {
        Controls.Clear();
      }

      if (IconObjectList != null)
      {
        foreach (ISupportObjectIcon node in _IconObjectList)
        {
          // Both column bounds are inclusive. Example: columns 1 to 6 keep a node in column 6 and
          // drop one in column 7.
          if ((node.Column >= _IconStartColumn) && (node.Column <= _IconEndColumn))
          {
            TELVEROObjectIcon ic = new TELVEROObjectIcon();

            // Size is set first. The BackImages assignment below can then resize the icon to its
            // first background image plus 2 when the collection is not empty.
            ic.Size = IconSize;
            ic.BackColor = IconBackColor;
            ic.BackImages = IconBackImages;
            ic.IconImageOffset = IconImageOffset;
            ic.FocusCausesSelection = IconFocusCausesSelection;
            ic.SelectionColor = IconSelectionColor;
            ic.SelectionRectangle = IconSelectionRectangle;
            ic.HoverColor = IconHoverColor;
            ic.ToolTipText = node.Name;

            // Display all the icons on top of each other as in an instrument cluster.
            ic.Left = (node.Column - IconStartColumn) * IconSize.Width + IconStartLocation.X;
            ic.Top = (node.Row - node.VirtualDevice.Index) * IconSize.Height + IconStartLocation.Y;

            // Link this control to a data object.
            ic.Object = node;

            // Be cool... rename the controls.
            ic.Name = this.Name + "IconC" + node.Column + "R" + node.Row;

            // Add the control.
            if (Minimized)
            {
              _LocalControls.Add(ic);
            }
            else
            {
              this.Controls.Add(ic);
            }
          }
        }
      }
      ResumeLayout();
    }
    #endregion
    #region Construction/Destruction

    public TELVEROObjectIconPanel()
      : base()
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Unhooks from the list so the list no longer holds a reference to this panel after
      // disposal.
      if (_IconObjectList != null)
      {
        _IconObjectList.Reconfigured -= new ObjectList.ReconfiguredHandler(Reconfigured);
      }

      base.Dispose(disposing);
    }
    #endregion
  }
}
