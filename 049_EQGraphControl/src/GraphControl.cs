/*
 * A WinForms UserControl base for graphic widgets that sends every visual property change through
 * InvalidateEx. At runtime, a control that implements IDrawFastControl and sits inside an
 * IDrawControl parent is not painted by itself: InvalidateEx invalidates the matching area of the
 * parent and OnPaint skips Draw. In every other case the control invalidates itself and OnPaint
 * calls the virtual Draw. OnPaintBackground is empty, so subclasses fill their own background with
 * DrawFastBackground, DrawFastBackgroundHighlighted or DrawBackground; DrawBackground can copy the
 * parent's background in through CreateParentBackgroundImage. Static grey and highlight color
 * matrices, together with the Greyed, MouseHovering and Highlight state, drive the image-drawing
 * helpers, and _inInitialization turns all painting off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;
using LACUtilities;
using System.Numerics;

using TELTANEX.VALRIBEX.Controls;

namespace EQGraphControl
{
    public class GraphControl : UserControl
    {
        /// <summary>
        /// Windows virtual-key codes for the Control and Shift keys, in generic, left and right
        /// forms, of the kind GetAsyncKeyState takes.
        /// </summary>
        public const int VK_CONTROL = 0x11;
        public const int VK_LCONTROL = 0xA2;

        public const int VK_LSHIFT = 0xA0;
        public const int VK_RCONTROL = 0xA3;
        public const int VK_RSHIFT = 0xA1;
        public const int VK_SHIFT = 0x10;
        /// <summary>
        /// Index of the extended window style for GetWindowLong/SetWindowLong, and the style bit
        /// that UndoExTransparentStyle clears from it.
        /// </summary>
        private const int GWL_EXSTYLE = (-20);
        private const int WS_EX_TRANSPARENT = 0x20;
        /// <summary>
        /// Win32 call that reports a key's state at the moment of the call; the high-order bit of
        /// the result is set while the key is down.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetAsyncKeyState")]
        protected static extern short GetAsyncKeyState(
            int vKey // virtual-key code
            );
        /// <summary>
        /// Backing fields for IsReadable and IsWriteable; both start true.
        /// </summary>
        bool _isReadable = true;
        bool _isWriteable = true;
        /// <summary>
        /// Makes UndoExTransparentStyle rewrite the window style at most once per instance.
        /// </summary>
        private bool _undoTransparentDone = false;
        private bool _mouseHovering = false;
        private bool _highlight = false;
        /// <summary>
        /// While true, OnPaint and all three background painters return at once without drawing;
        /// protected so subclasses can set it around their own setup.
        /// </summary>
        protected bool _inInitialization = false;
        protected string m_ValueUnit;
        protected string m_resetParamString;
        /// <summary>
        /// Matches the DefaultValue on Format, so the designer does not serialize an unchanged
        /// format.
        /// </summary>
        private string m_Format = "0.##";
        private string _toolTipText;
  
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Starts as an empty ImageInfoItem, and the BackgroundImageInfo setter turns null into a
        /// new empty item.
        /// </summary>
        protected ImageInfoItem m_backgroundInfo = new ImageInfoItem();

        /// <summary>
        /// These four fields are static and shared by every instance, and each constructor
        /// overwrites them with new objects.
        /// </summary>
        public static ColorMatrix greyMatrix;   // used to get grey buttons
        public static ImageAttributes greyAttr;
        public static ColorMatrix highlightMatrix;   // used to get mouse hover brightened buttons
        public static ImageAttributes highlightAttr;

        private bool m_Greyed = false;
        private bool m_SeeFocus = true;

        public GraphControl()
        {
            // Each output color channel becomes the luminance sum 0.3R + 0.59G + 0.11B, and the
            // last row subtracts 0.1 from each color and 0.4 from alpha; opaque white (1,1,1,1)
            // comes out as grey 0.9 with alpha 0.6.
            greyMatrix = new ColorMatrix(new float[][]{
				      new float[] {.3f, .3f, .3f, 0, 0},
				      new float[] {.59f, .59f, .59f, 0, 0},
				      new float[] {.11f, .11f, .11f, 0, 0},
				      new float[] {0, 0, 0, 1, 0},
				      new float[] {-.1f, -.1f, -.1f, -.4f, 1}});
            greyAttr = new ImageAttributes();
            greyAttr.SetColorMatrix(greyMatrix);

            // Output red is R + .75G + .75B + .1, green is .25R + .75G + .25B + .1, and blue is B
            // + .1, with alpha unchanged; pure red (1,0,0) becomes (1.1 clipped to 1, .35, .1).
            highlightMatrix = new ColorMatrix(new float[][]{
				      new float[] {1, .25f, 0, 0, 0},
				      new float[] {.75f, .75f, 0, 0, 0},
				      new float[] {.75f, .25f, 1, 0, 0},
				      new float[] {0, 0, 0, 1, 0},
				      new float[] {.1f, .1f, .1f, 0, 0}});
            highlightAttr = new ImageAttributes();
            highlightAttr.SetColorMatrix(highlightMatrix);

        }
        #region Properties
        /// <summary>
        /// Reads the designer site's name when the control is sited, otherwise the control's own
        /// Name; the setter writes both so they stay equal.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CtrlName
        {
            get
            {
                if (Site != null)
                {
                    return Site.Name;
                }
                else
                {
                    return base.Name;
                }
            }
            set
            {
                if (Site != null)
                {
                    Site.Name = value;
                }
                base.Name = value;
            }
        }
        ///////

        [Browsable(false)]
        [DefaultValue("0.##")]
        public virtual string Format
        {
            get
            {
                return m_Format;
            }
            set
            {
                // Stores the new format and repaints at once, so text drawn with the old format is
                // replaced.
                m_Format = value;
                InvalidateEx();
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReadable
        {
            get
            {
                return _isReadable;
            }
            set
            {
                _isReadable = value;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsWriteable
        {
            get
            {
                return _isWriteable;
            }
            set
            {
                _isWriteable = value;
            }
        }
        //////
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(100)]
        [DisplayName("Location")]
        [Description("The location of the control.")]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point ControlLocation
        {
            get
            {
                return base.Location;
            }
            // In design mode a move is refused when the control's center would leave the parent;
            // with width 100, X = -60 gives center -10 and is rejected, while X = -40 gives 10 and
            // is accepted. At runtime every value is accepted, and with no parent only negative
            // centers are refused.
            set
            {
                bool doChange = true;
                if (DesignMode)
                {
                    int cx = value.X + this.Width / 2;
                    int cy = value.Y + this.Height / 2;
                    if (cx < 0 || cy < 0)
                        doChange = false;
                    else if (Parent != null)
                    {
                        if (cx > Parent.Width || cy > Parent.Height)
                            doChange = false;
                    }
                }
                if (doChange)
                {
                    base.Location = value;
                    InvalidateEx();
                }
            }
        }

        ///////
        [Browsable(false)]
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            // Hides Control.Location with the same design-mode center rule; the rule applies only
            // when the property is reached through a GraphControl-typed reference, since code
            // holding a plain Control reference goes straight to the base property.
            set
            {
                bool doChange = true;
                if (DesignMode)
                {
                    int cx = value.X + this.Width / 2;
                    int cy = value.Y + this.Height / 2;
                    if (cx < 0 || cy < 0)
                        doChange = false;
                    else if (Parent != null)
                    {
                        if (cx > Parent.Width || cy > Parent.Height)
                            doChange = false;
                    }
                }
                if (doChange)
                {
                    base.Location = value;
                    InvalidateEx();
                }
            }
        }
        /////
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(110)]
        [DisplayName("Size")]
        [Description("The size of the control.")]
        [DefaultValue(typeof(Size), "150,150")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Size ControlSize
        {
            get
            {
                return base.Size;
            }
            set
            {
                // A zero or negative dimension drops the whole assignment silently. Above 3000 the
                // user is told, and each side is capped separately, so 5000x200 becomes 3000x200.
                if (value.Height > 0 && value.Width > 0)
                {
                    if (value.Height > 3000 || value.Width > 3000)
                    {
                        BaseMessageBox.Show("The size limit for this control has been exceeded.  It will be set to its maximum size.");
                        value.Height = Math.Min(3000, value.Height);
                        value.Width = Math.Min(3000, value.Width);
                    }
                    base.Size = value;
                    InvalidateEx();
                }
            }
        }

        //////
        [Browsable(false)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // Same rule as ControlSize for callers that use a GraphControl-typed reference;
                // code holding a plain Control reference bypasses it.
                if (value.Height > 0 && value.Width > 0)
                {
                    if (value.Height > 3000 || value.Width > 3000)
                    {
                        BaseMessageBox.Show("The size limit for this control has been exceeded.  It will be set to its maximum size.");
                        value.Height = Math.Min(3000, value.Height);
                        value.Width = Math.Min(3000, value.Width);
                    }
                    base.Size = value;
                    InvalidateEx();
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MouseHovering
        {
            get
            {
                return _mouseHovering;
            }
            set
            {
                // Besides repainting, this flag picks the brightened branch in both
                // DrawImageUsingDrawState overloads that take an isGreyed argument.
                _mouseHovering = value;
                InvalidateEx();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Highlight
        {
            get
            {
                return _highlight;
            }
            set
            {
                // Read by DrawHighlightImage, which draws nothing while this is false.
                _highlight = value;
                InvalidateEx();
            }
        }

        //////
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(120)]
        [DisplayName("Background Color")]
        [Description("The background color for the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Repaints through InvalidateEx, which may invalidate the parent instead of this
                // control.
                base.BackColor = value;
                InvalidateEx();
            }
        }

        //////
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(130)]
        [DisplayName("BackgroundImage")]
        [Description("The background image for the control.")]
        [Editor("TELTANEX.VALRIBEX.Controls.ImageEditor",
         typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                // The base image is set first. In design mode the image is then looked up as a
                // FILE resource to record where it came from; at runtime the resource info is
                // reset to an empty item.
                base.BackgroundImage = value;

                if (this.InDevStudioMode)
                {
                    m_backgroundInfo = ImageLibrarian.Instance.LookupResource(value, ResType.FILE);
                }
                else
                {
                    m_backgroundInfo = new ImageInfoItem();
                }
                InvalidateEx();
            }
        }
        [Browsable(false)]
        public bool InDevStudioMode
        {
            get
            {
                return this.DesignMode;
            }
        }
        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(135)]
        [DisplayName("Background Image")]
        [Description("The background image for the control.")]
        [Editor("TELTANEX.VALRIBEX.Controls.ImageInfoEditor",
         typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public virtual ImageInfoItem BackgroundImageInfo
        {
            get
            {
                return m_backgroundInfo;
            }
            set
            {
                // Null becomes an empty item, so m_backgroundInfo can be dereferenced on the next
                // line.
                if (value == null)
                    m_backgroundInfo = new ImageInfoItem();
                else
                    m_backgroundInfo = value;
                // Writes base.BackgroundImage directly and not through the overridden setter, so
                // the resource lookup does not run and does not replace the info just stored.
                base.BackgroundImage = m_backgroundInfo.Image;
                InvalidateEx();
            }
        }

        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(400)]
        [DisplayName("See Focus Effects")]
        [Description("Set this property to 'true' if you wish to see focus effects")]
        [DefaultValue(true)]
        public bool SeeFocus
        {
            get
            {
                return m_SeeFocus;
            }
            set
            {
                // Only stores the flag; nothing here repaints on change.
                m_SeeFocus = value;
            }
        }

        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(410)]
        [DisplayName("Tool Tip Text")]
        [Description("Tool tip text which appears when a mouse hovers over the control.")]
        [Browsable(true)]
        public virtual string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                // Only stores the text; nothing here repaints on change.
                _toolTipText = value;
            }
        }

        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(420)]
        [DisplayName("Tab Index")]
        [Description("If Tab Stop is set to True, determines the position of the control in the tab order.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(0)]
        public int TabIndexUser
        {
            get
            {
                // Passes straight through to TabIndex so that it appears in the property grid
                // under this control's own category and order.
                return TabIndex;
            }
            set
            {
                TabIndex = value;
            }
        }

        [Category("\t\t\t\t\tAppearance")]
        [PropertyOrder(430)]
        [DisplayName("Tab Stop")]
        [Description("Specifies whether the control appears in the tab order")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool TabStopUser
        {
            get
            {
                // Passes straight through to TabStop, in the same way as TabIndexUser.
                return TabStop;
            }
            set
            {
                TabStop = value;
            }
        }

        //////////
        protected void UndoExTransparentStyle()
        {
            // Runs only in design mode and only the first time. Reading Handle creates the window
            // if it does not exist yet.
            if (!_undoTransparentDone && DesignMode)
            {
                _undoTransparentDone = true;

                // The WS_EX_TRANSPARENT flag cannot be var'd out of the styles.
                // The answer is to resend it without the flag.

                int windowStyle = GetWindowLong(Handle, GWL_EXSTYLE);
                // Clears only that one bit and keeps all other extended styles as they were.
                windowStyle &= ~WS_EX_TRANSPARENT;	// Knock off the transparent flag
                SetWindowLong(Handle, GWL_EXSTYLE, windowStyle);	// String it agane with new word
            }
        }
        /// <summary>
        /// Draws the background.  Does not fill with back color.
        /// </summary>
        /// <param name="g"></param>
        public virtual void Draw(Graphics g)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle ControlRectangle
        {
            get
            {
                // The same values as Bounds: position in the parent's client coordinates plus the
                // control's size.
                return new Rectangle(Left, Top, Width, Height);
            }
        }

        /// <summary>
        /// Because the base method is not called, nothing erases the client area, so Draw or one of
        /// the background painters must cover all of it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing.  we don't want a clearaway of the background because
            // it causes flicker.
            // Viewers are responsible for (djust bg color or background images.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Skips Draw while _inInitialization is set; base.OnPaint still runs first, so Paint
            // handlers are still raised.
            if (_inInitialization)
                return;
            bool isParentTransparent = (this.Parent is IDrawControl);
            // Draw is skipped only when all three hold: runtime, the control implements
            // IDrawFastControl, and the parent implements IDrawControl. In that case this control
            // paints nothing itself. The same test is used in InvalidateEx(Rectangle).
            if (DesignMode || (this is IDrawFastControl) == false || isParentTransparent == false)
                Draw(e.Graphics);
        }

        public void DrawFastBackground(Graphics dc)
        {
            if (_inInitialization)
                return;
            // A Transparent back color skips the fill, which leaves whatever is already on the
            // Graphics showing.
            if (this.BackColor != Color.Transparent)
            {
                SolidBrush sb = new SolidBrush(this.BackColor);
                dc.FillRectangle(sb, this.ClientRectangle);
                sb.Dispose();
            }
            if (this.BackgroundImage != null)
            {
                // The image is stretched over the whole control whatever BackgroundImageLayout
                // says.
                dc.DrawImage(BackgroundImage, 0, 0, this.Width, this.Height);
            }
        }

        public void DrawFastBackgroundHighlighted(Graphics dc, float highlight)
        {
            if (_inInitialization)
                return;

            // The identity matrix with highlight in the translation row, which adds highlight to
            // each color channel; highlight 0.1 lifts each channel by a tenth of full scale.
            ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
				        new float[] {1, 0, 0, 0, 0},
				        new float[] {0, 1, 0, 0, 0},
				        new float[] {0, 0, 1, 0, 0},
				        new float[] {0, 0, 0, 1, 0},
				        new float[] {highlight, highlight, highlight, 0, 0}});

            if (this.BackColor == Color.Transparent)
            {
                // Transparent controls get a white wash whose alpha is highlight times 765, capped
                // at 255; highlight 0.1 gives 76. A negative highlight gives a negative alpha,
                // which Color.FromArgb rejects with an exception.
                int i = (int)(highlight * 255f * 3f);
                if (i > 255)
                    i = 255;
                SolidBrush sb = new SolidBrush(Color.FromArgb(i, 255, 255, 255));
                dc.FillRectangle(sb, this.ClientRectangle);
                sb.Dispose();
            }
            else if (this.BackColor == Color.White)	// special case where we automatically want to change it
            {
                // White cannot be brightened further, so a fixed pale tint (240, 250, 255) is used
                // in its place.
                SolidBrush sb = new SolidBrush(Color.FromArgb(255, 240, 250, 255));
                dc.FillRectangle(sb, this.ClientRectangle);
                sb.Dispose();
            }
            else
            {
                // AdjustColorNA turns the matrix into a per-channel scale of 1 + highlight; red
                // 100 with highlight 0.2 becomes 120, and 240 is capped at 255.
                SolidBrush sb = new SolidBrush(this.AdjustColorNA(BackColor, colorMatrix));
                dc.FillRectangle(sb, this.ClientRectangle);
                sb.Dispose();
            }
            if (BackgroundImage != null)
            {
                ImageAttributes tempAttr = new ImageAttributes();
                tempAttr.SetColorMatrix(colorMatrix);

                Rectangle destRect = new Rectangle(0, 0, this.Width, this.Height);

                // The full source image is drawn into the full client size with the brightening
                // matrix, so it is stretched like DrawFastBackground's image.
                dc.DrawImage(BackgroundImage, destRect, 0, 0, BackgroundImage.Width,
                    BackgroundImage.Height, GraphicsUnit.Pixel, tempAttr);
            }
        } // DrawFastBackground

        public void DrawBackground(Bitmap bm, Graphics dc)
        {
            if (_inInitialization)
                return;

            // Any back color with alpha below 255, Transparent included, first gets the parent's
            // background beneath it, so a semi-transparent fill blends over what the parent shows.
            if (this.BackColor.A < 255)
            {
                this.DrawParentBackground(bm, dc);
            }
            // Transparent has alpha 0 and so needs no fill after the parent's background has been
            // drawn.
            if (this.BackColor != Color.Transparent)
            {
                SolidBrush sb = new SolidBrush(this.BackColor);
                dc.FillRectangle(sb, this.ClientRectangle);
            }
            if (BackgroundImage != null)
            {
                dc.DrawImage(BackgroundImage, 0, 0, this.Width, this.Height);
            }
        } // DrawBackground

        protected void DrawParentBackground(Bitmap bm, Graphics dc)
        {
            if (Parent == null)
            {
                return;
            }
            if (this.Parent != null)
            {
                // Lays down the parent's back color first, so parts of the parent image that are
                // transparent show that color.
                Control pCtrl = this.Parent;
                if (pCtrl.BackColor != Color.Transparent)
                {
                    SolidBrush sb = new SolidBrush(pCtrl.BackColor);
                    dc.FillRectangle(sb, this.ClientRectangle);
                }
                if (pCtrl.BackgroundImage != null)
                {
                    // Renders the parent's whole background each time and copies out the area
                    // behind this control. With Location (40,30) and size 100x50 the source
                    // rectangle is (40,30,100,50) in parent client coordinates. The temporary
                    // bitmap is disposed right after.
                    Bitmap cbi = CreateParentBackgroundImage(pCtrl);
                    Rectangle srcRect = new Rectangle(Location.X, Location.Y, this.Width, this.Height);
                    dc.DrawImage(cbi, this.ClientRectangle, srcRect, GraphicsUnit.Pixel);
                    cbi.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a new premultiplied-ARGB bitmap the size of the parent's DisplayRectangle,
        /// showing the parent's back color and background image laid out as the parent would lay
        /// them out; the caller owns it and must dispose it. A zero-sized display rectangle makes
        /// the Bitmap constructor throw.
        /// </summary>
        public static Bitmap CreateParentBackgroundImage(Control parCtrl)
        {
            Rectangle dispRect = parCtrl.DisplayRectangle;
            Bitmap dstBm = new Bitmap(dispRect.Width, dispRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(dstBm);

            Rectangle dstRect = new Rectangle(0, 0, dispRect.Width, dispRect.Height);

            // Fill in bk color were there is no image. This is bk. we will only see it where there
            // is transparency in the image.
            SolidBrush sb = new SolidBrush(parCtrl.BackColor);
            // The back color fills the whole bitmap, so it shows wherever the image does not cover
            // it or is transparent.
            g.FillRectangle(sb, dstRect);
            // Now draw the parent image to the bitmap in the right way.
            if (parCtrl.BackgroundImage != null)
            {
                ImageAttributes imageAttributes = new ImageAttributes();

                if (parCtrl.BackgroundImageLayout == ImageLayout.Tile)
                {
                    // With Tile wrapping, a source rectangle the size of the display area repeats
                    // the image from the top-left corner when it is smaller than that area.
                    imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Tile);
                    // The DrawImage method tiles the background image.  We will capture our region of interest.
                    g.DrawImage(parCtrl.BackgroundImage, dstRect, 0, 0,
                        dispRect.Width, dispRect.Height, GraphicsUnit.Pixel,
                        imageAttributes);
                }
                else if (parCtrl.BackgroundImageLayout == ImageLayout.Center)
                {
                    imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Clamp);
                    // Draw only part of the parent image starting in upper left corner and ending in lower
                    // right.
                    int xDelta = (parCtrl.BackgroundImage.Width - dispRect.Width) / 2;
                    int yDelta = (parCtrl.BackgroundImage.Height - dispRect.Height) / 2;

                    g.DrawImage(parCtrl.BackgroundImage, dstRect, xDelta, yDelta,
                        dispRect.Width, dispRect.Height, GraphicsUnit.Pixel,
                        imageAttributes);
                }
                else if (parCtrl.BackgroundImageLayout == ImageLayout.Stretch)
                {
                    imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Clamp);

                    // The whole image is scaled to the whole bitmap, ignoring aspect ratio.
                    g.DrawImage(parCtrl.BackgroundImage, dstRect, 0, 0,
                        parCtrl.BackgroundImage.Width,
                        parCtrl.BackgroundImage.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                }
                else if (parCtrl.BackgroundImageLayout == ImageLayout.Zoom)
                {
                    imageAttributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.Clamp);
                    // This is a little tricky. What we are doing here is to zoom the image within our
                    // window while maintaining its aspect ratio.
                    float parentRatio = (float)parCtrl.BackgroundImage.Width / (float)parCtrl.BackgroundImage.Height;
                    float widgetRatio = (float)dispRect.Width / (float)dispRect.Height;
                    float scaleFactor = 0;
                    float srcX = 0;
                    float srcY = 0;
                    float srcWidth = 0;
                    float srcHeight = 0;
                    // Check the ratios to set things up to snug up the image.
                    if (parentRatio > widgetRatio)  // vertical snug
                    {
                        srcX = 0;
                        srcWidth = dispRect.Width;
                        scaleFactor = srcWidth / parentRatio;
                        srcY = (float)((float)dispRect.Height - scaleFactor) / 2;
                        srcHeight = scaleFactor;
                    }
                    else   // horizontal snug
                    {
                        // A taller image fills the height, and its width is height times ratio,
                        // centered horizontally; a 100x200 image in 200x200 gives width 100 and
                        // destination (50,0,100,200).
                        srcY = 0;
                        srcHeight = dispRect.Height;
                        scaleFactor = srcHeight * parentRatio;
                        srcX = (dispRect.Width - scaleFactor) / 2;
                        srcWidth = scaleFactor;
                    }
                    dstRect = new Rectangle((int)srcX, (int)srcY, (int)srcWidth, (int)srcHeight);
                    // The srcRect is now defined to snug up to one axis.
                    g.DrawImage(parCtrl.BackgroundImage, dstRect, 0, 0,
                        parCtrl.BackgroundImage.Width, parCtrl.BackgroundImage.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                }
                else
                {
                    // Any other layout, such as None, copies the image's top-left area at 1:1 in a
                    // region the size of the display area.
                    g.DrawImage(parCtrl.BackgroundImage, dstRect, 0, 0,
                        dispRect.Width,
                        dispRect.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                }
            }

            g.Dispose();
            return dstBm;
        }
        public virtual void InvalidateEx()
        {
            // Covers the whole client area.
            InvalidateEx(ClientRectangle);
        }

        public virtual void InvalidateEx(Rectangle rect)
        {
            // With no parent, nothing is invalidated at all, not even this control.
            if (Parent == null)
            {
                return;
            }

            bool isParentTransparent = (this.Parent is IDrawControl);

            if (DesignMode || (this is IDrawFastControl) == false || isParentTransparent == false)
                Invalidate(rect);
            else
            {
                // Converts the rectangle from this control's coordinates to the parent's. Rect
                // (0,0,20,10) at Location (100,50) becomes (100,50,20,10) on the parent.
                Rectangle thisRect = new Rectangle(rect.Location, rect.Size);
                thisRect.Offset(Location);
                if (Parent != null)
                {
                    Control container = Parent;	// hmmm hadda do explicish to get it to work
                    container.Invalidate(thisRect);
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Invalidates before the base raises VisibleChanged; in the parent-drawn case this
            // makes the parent repaint the area the control occupies.
            InvalidateEx();
            base.OnVisibleChanged(e);
        }
        /// <summary>
        /// returns a new bitmap adjusted for brightness by the highlight parameter (between 0 & 1)
        /// where 0 is no brightening, 1-increase brightness so much the image is white
        /// </summary>
        /// <param name="image"></param>
        /// <param name="highlight"></param>
        /// <returns></returns>
         [Obsolete("Use DrawImageUsingDrawState() instead")]
        public Image ControlHighlight(Image image, float highlight)
        {
            // The result is a new bitmap the size of the source image, which the caller owns.
            Bitmap img = new Bitmap(image.Width, image.Height);
            ImageAttributes tempAttr = new ImageAttributes();

            // Adds highlight to each color channel; a channel at 0.4 with highlight 0.5 becomes
            // 0.9, and anything past 1 is clipped when drawn.
            ColorMatrix colorMatrix = new ColorMatrix(new float[][]{
				new float[] {1, 0, 0, 0, 0},
				new float[] {0, 1, 0, 0, 0},
				new float[] {0, 0, 1, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {highlight, highlight, highlight, 0, 0}});
            tempAttr.SetColorMatrix(colorMatrix);

            Graphics gr = Graphics.FromImage(img);
            Rectangle destRect = new Rectangle(0, 0, image.Width, image.Height);

            gr.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, tempAttr);
            return img;
        } // ControlHighlight

        /// <summary>
        /// returns a brigher color adjusted for brightness by the highlight parameter (between 0 & 1)
        /// where 0 is no brightening, 1-increase brightness so much the image is white
        /// </summary>
        /// <param name="c"></param>
        /// <param name="cm"></param>
        /// <returns></returns>
        public Color AdjustColor(Color c, ColorMatrix cm)
        {
            // While not Greyed the color comes back unchanged, whatever matrix is passed.
            if (!Greyed)
                return c;
            // Treats the color as the row vector (R, G, B, A, 255) the way a ColorMatrix does,
            // with the translation row scaled by 255 because the channels run from 0 to 255. With
            // greyMatrix, opaque white gives colors of 229 and alpha 153; every result is clamped
            // to 0..255.
            float red = cm[0, 0] * c.R + cm[1, 0] * c.G + cm[2, 0] * c.B + cm[3, 0] * c.A + cm[4, 0] * 255;
            float green = cm[0, 1] * c.R + cm[1, 1] * c.G + cm[2, 1] * c.B + cm[3, 1] * c.A + cm[4, 1] * 255;
            float blue = cm[0, 2] * c.R + cm[1, 2] * c.G + cm[2, 2] * c.B + cm[3, 2] * c.A + cm[4, 2] * 255;
            int alpha = (int)(cm[0, 3] * c.R + cm[1, 3] * c.G + cm[2, 3] * c.B + cm[3, 3] * c.A + cm[4, 3] * 255);
            return Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), Math.Max(0, Math.Min(255, (int)red)),
                Math.Max(0, Math.Min(255, (int)green)), Math.Max(0, Math.Min(255, (int)blue)));
        }

        /// <summary>
        /// This applies the matrix to each channel on its own and ignores Greyed.
        /// </summary>
        public Color AdjustColorReguardless(Color c, ColorMatrix cm)
        {
            // Each output channel is that channel times the sum of its matrix column, translation
            // row included, so weights meant for other channels scale the same channel. There is
            // no clamping: with highlightMatrix, red 100 times 2.6 is 260, which Color.FromArgb
            // rejects with an exception.
            float red = cm[0, 0] * c.R + cm[1, 0] * c.R + cm[2, 0] * c.R + cm[3, 0] * c.R + cm[4, 0] * c.R;
            float green = cm[0, 1] * c.G + cm[1, 1] * c.G + cm[2, 1] * c.G + cm[3, 1] * c.G + cm[4, 1] * c.G;
            float blue = cm[0, 2] * c.B + cm[1, 2] * c.B + cm[2, 2] * c.B + cm[3, 2] * c.B + cm[4, 2] * c.B;
            int alpha = (int)(cm[0, 3] * c.A + cm[1, 3] * c.A + cm[2, 3] * c.A + cm[3, 3] * c.A + cm[4, 3] * c.A);
            return Color.FromArgb(alpha, (int)red, (int)green, (int)blue);
        }

        public Color AdjustColorNA(Color c, ColorMatrix cm)
        {
            // Uses the same column-sum scaling as AdjustColorReguardless but caps each color at
            // 255 and keeps the input alpha. Nothing raises negative results, which Color.FromArgb
            // rejects.
            float red = cm[0, 0] * c.R + cm[1, 0] * c.R + cm[2, 0] * c.R + cm[3, 0] * c.R + cm[4, 0] * c.R;
            if (red > 255)
                red = 255;
            float green = cm[0, 1] * c.G + cm[1, 1] * c.G + cm[2, 1] * c.G + cm[3, 1] * c.G + cm[4, 1] * c.G;
            if (green > 255)
                green = 255;
            float blue = cm[0, 2] * c.B + cm[1, 2] * c.B + cm[2, 2] * c.B + cm[3, 2] * c.B + cm[4, 2] * c.B;
            if (blue > 255)
                blue = 255;
            return Color.FromArgb(c.A, (int)red, (int)green, (int)blue);
        }

        public void DrawGreyedImage(Graphics gr, Image img, Rectangle rect)
        {
            // A null image draws nothing.
            if (img == null)
                return;
            if (m_Greyed == false)
            {
                gr.DrawImage(img, rect);
                return;
            }
            // Greyed images are drawn through the shared greyAttr, so their colors are replaced by
            // the luminance grey and their alpha is reduced.
            gr.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, greyAttr);
        }

        public void DrawHighlightImage(Graphics gr, Image img, Rectangle rect)
        {
            if (img == null)
                return;
            // When Highlight is false nothing is drawn, so callers draw the normal image
            // themselves.
            if (_highlight)
            {
                gr.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, highlightAttr);
            }
        }

        public void DrawImageUsingDrawState(Graphics gr, Image img, Rectangle rect, bool isGreyed, float highlight)
        {
            if (img == null)
                return;
            // Greyed takes precedence over hovering, so a greyed image is never brightened.
            if (isGreyed)
            {
                gr.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, greyAttr);
                return;
            }
            // Brightening depends on MouseHovering, not on Highlight; highlight is added to each
            // color channel, so 0.1 raises a channel by about 25 of 255 levels.
            if (MouseHovering)
            {
                ColorMatrix colorMatrix5 = new ColorMatrix(new float[][]{
				new float[] {1, 0, 0, 0, 0},
				new float[] {0, 1, 0, 0, 0},
				new float[] {0, 0, 1, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {highlight, highlight, highlight, 0, 0}});

                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(colorMatrix5);
                gr.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttributes);
                return;
            }
            else
                gr.DrawImage(img, rect);
        }

        public void DrawImageUsingDrawState(Graphics gr, Image img, RectangleF rect, bool isGreyed, float highlight)
        {
            if (img == null)
                return;
            if (isGreyed)
            {
                // The three points are the destination's upper-left, upper-right and lower-left
                // corners; this overload is the one that takes a float destination together with
                // ImageAttributes.
                PointF pt1 = new PointF(rect.X, rect.Y);
                PointF pt2 = new PointF(rect.X + rect.Width, rect.Y);
                PointF pt3 = new PointF(rect.X, rect.Y + rect.Height);
                PointF[] imgPts = { pt1, pt2, pt3 };
                gr.DrawImage(img, imgPts, new RectangleF(0, 0, img.Width, img.Height), GraphicsUnit.Pixel, greyAttr);
                return;
            }
            if (MouseHovering)
            {
                ColorMatrix colorMatrix5 = new ColorMatrix(new float[][]{
				new float[] {1, 0, 0, 0, 0},
				new float[] {0, 1, 0, 0, 0},
				new float[] {0, 0, 1, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {highlight, highlight, highlight, 0, 0}});

                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(colorMatrix5);
                PointF pt1 = new PointF(rect.X, rect.Y);
                PointF pt2 = new PointF(rect.X + rect.Width, rect.Y);
                PointF pt3 = new PointF(rect.X, rect.Y + rect.Height);
                PointF[] imgPts = { pt1, pt2, pt3 };
                gr.DrawImage(img, imgPts, new RectangleF(0, 0, img.Width, img.Height), GraphicsUnit.Pixel, imageAttributes);
                return;
            }
            else
                gr.DrawImage(img, rect);
        }

        public void DrawImageUsingDrawState(Graphics gr, Image img, RectangleF rect, float highlight)
        {
            // Uses the control's current Greyed value for the isGreyed argument.
            this.DrawImageUsingDrawState(gr, img, rect, this.Greyed, highlight);
        }

        public void DrawImageUsingDrawState(Graphics gr, Image img, Rectangle rect, float highlight)
        {
            this.DrawImageUsingDrawState(gr, img, rect, this.Greyed, highlight);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool Greyed
        {
            get
            {
                return m_Greyed;
            }
            set
            {
                // Repaints, and from then on AdjustColor, DrawGreyedImage and the state-drawing
                // overloads that read Greyed use the new value.
                m_Greyed = value;
                InvalidateEx();
            }
        }
        #endregion

        /// <summary>
        /// These internal wrappers let other code in the same assembly call this control's
        /// protected mouse handlers, which also raises the matching mouse events.
        /// </summary>
        internal void OnMouseDownBackdoor(MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        internal void OnMouseUpBackdoor(MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        internal void OnMouseClickBackdoor(MouseEventArgs e)
        {
            OnMouseClick(e);
        }
        internal void OnMouseDoubleClickBackdoor(MouseEventArgs e)
        {
            OnMouseDoubleClick(e);
        }
        internal void OnMouseMoveBackdoor(MouseEventArgs e)
        {
            OnMouseMove(e);
        }
        /// <summary>
        /// Enter and Leave are empty hooks here; being internal virtual, they can be overridden
        /// only by classes in the same assembly.
        /// </summary>
        internal virtual void OnMouseEnterBackdoor(EventArgs e)
        {
        }
        internal virtual void OnMouseLeaveBackdoor(EventArgs e)
        {
        }

        public static SizeF MeasureString(Graphics graphics, string text, Font font)
        {
            // Null or empty text still reports one line of height, so layouts keep room for an
            // empty label.
            if (string.IsNullOrEmpty(text))
            {
                return new SizeF(0, font.GetHeight());
            }
            StringFormat stringFormat = new StringFormat();
            // Text wider than the 1000-unit layout box wraps, so the measured width stays near
            // 1000, while the height still reports a single line.
            RectangleF rect = new RectangleF(0f, 0f, 1000f, 1000f);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            stringFormat.SetMeasurableCharacterRanges(ranges);
            // Trailing spaces are counted; they are dropped from the measured range by default.
            stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            Region[] regions = graphics.MeasureCharacterRanges(text, font, rect, stringFormat);
            rect = regions[0].GetBounds(graphics);
            // Width is the right edge of the measured range plus one, and height is always the
            // font's line height.
            return new SizeF(rect.Right+1, font.GetHeight());
        }
        /// <summary>
        /// Draws a one- or two-pixel bevel at the Graphics origin using only rect's width and
        /// height, so rect.X and rect.Y have no effect. The pens are system-owned and are not
        /// disposed.
        /// </summary>
        protected void DrawButton(Graphics gr, Rectangle rect, ButtonState state)
        {
            Pen aPen = SystemPens.ButtonHighlight;
            Pen bPen = SystemPens.ButtonFace;
            Pen cPen = SystemPens.ButtonShadow;
            // Raised look: highlight on the outer top and left, shadow on the outer bottom and
            // right, and face color just inside them.
            if (state == ButtonState.Normal)
            {
                gr.DrawLine(aPen, 0, 0, rect.Width - 2, 0);
                gr.DrawLine(aPen, 0, 0, 0, rect.Height - 2);
                gr.DrawLine(cPen, 0, rect.Height - 1, rect.Width - 1, rect.Height - 1);
                gr.DrawLine(bPen, 1, rect.Height - 2, rect.Width - 2, rect.Height - 2);
                gr.DrawLine(cPen, rect.Width - 1, 0, rect.Width - 1, rect.Height - 1);
                gr.DrawLine(bPen, rect.Width - 2, 1, rect.Width - 2, rect.Height - 2);
            }
            else if (state == ButtonState.Pushed)
            {
                // Sunken look: shadow on the outer top and left, face color just inside, and
                // highlight on the bottom and right; other ButtonState values draw nothing.
                gr.DrawLine(cPen, 0, 0, rect.Width - 1, 0);
                gr.DrawLine(bPen, 1, 1, rect.Width - 2, 1);
                gr.DrawLine(cPen, 0, 0, 0, rect.Height - 1);
                gr.DrawLine(bPen, 1, 1, 1, rect.Height - 2);
                gr.DrawLine(aPen, 1, rect.Height - 1, rect.Width - 1, rect.Height - 1);
                gr.DrawLine(aPen, rect.Width - 1, 1, rect.Width - 1, rect.Height - 1);
            }
        }
    } // End GraphControl
} // End EQ namespace
