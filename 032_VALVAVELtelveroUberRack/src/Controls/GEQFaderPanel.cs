/*
 * A Windows Forms control for a graphic EQ: a row of vertical sliders with frequency and scale
 * labels, plus designer properties that copy one value to many child controls. Most appearance
 * properties read their value from Band1Slider and write it by looping over every entry in
 * _faders. Band1Slider's value therefore stands for the whole set, and the properties read
 * correctly only while the sliders are kept in step. Fonts are instead pushed to named label
 * fields one by one. The ImageInfoItem properties keep a stored item that changes only when the
 * incoming Handle is not -1, and then push that stored item to every fader either way.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;

using Utilities;
using Storage;
using Storage.HiQnetAddressing;
using AccessControl;
using Foundation.HiQnetLogFrameWork;
using Networking;
using Networking.HiQnet;

using TELTANEX.VALRIBEX.Controls;

namespace VALVAVEL.telvero.UberRack.Controls
{
	/// <summary>
	/// UI control representing a Graphic EQ with Faders
	/// </summary>
	public partial class GEQFaderPanel : telveroUserControl
	{
		#region Private Variables

		private TeltaNexSliderV currentSlider = null;
		/// <summary>
		/// Backing flag for the write-only Tablet property.
		/// </summary>
		private bool _tablet = false;
		private IContainer components = null;
		
		#endregion

		#region Controls

		/// <summary>
		/// GainLabel's font is what LabelFont returns, and its BackColor follows the panel's
		/// BackColor override.
		/// </summary>
		public TeltaNexLabel GainLabel;
		public TeltaNexLabel FrequencyLabel;
		/// <summary>
		/// label5 and label3 take their font from LabelFont together with GainLabel and
		/// FrequencyLabel.
		/// </summary>
		public TeltaNexLabel label5;
		public TeltaNexLabel label3;
		/// <summary>
		/// FreqLabel1 through FreqLabel31 all take FaderFont, and FreqLabel1's font is the value
		/// FaderFont reports.
		/// </summary>
		public TeltaNexLabel FreqLabel31;
		public TeltaNexLabel FreqLabel30;
		public TeltaNexLabel FreqLabel29;
		public TeltaNexLabel FreqLabel28;
		public TeltaNexLabel FreqLabel27;
		public TeltaNexLabel FreqLabel26;
		public TeltaNexLabel FreqLabel25;
		public TeltaNexLabel FreqLabel24;
		public TeltaNexLabel FreqLabel23;
		public TeltaNexLabel FreqLabel22;
		public TeltaNexLabel FreqLabel21;
		public TeltaNexLabel FreqLabel20;
		public TeltaNexLabel FreqLabel19;
		public TeltaNexLabel FreqLabel18;
		public TeltaNexLabel FreqLabel17;
		public TeltaNexLabel FreqLabel16;
		public TeltaNexLabel FreqLabel15;
		public TeltaNexLabel FreqLabel14;
		public TeltaNexLabel FreqLabel13;
		public TeltaNexLabel FreqLabel12;
		public TeltaNexLabel FreqLabel11;
		public TeltaNexLabel FreqLabel10;
		public TeltaNexLabel FreqLabel9;
		public TeltaNexLabel FreqLabel8;
		public TeltaNexLabel FreqLabel7;
		public TeltaNexLabel FreqLabel6;
		public TeltaNexLabel FreqLabel5;
		public TeltaNexLabel FreqLabel4;
		public TeltaNexLabel FreqLabel3;
		public TeltaNexLabel FreqLabel2;
		public TeltaNexLabel FreqLabel1;
		/// <summary>
		/// label2, label4 and label37 through label45 are also set by FaderFont, not LabelFont.
		/// </summary>
		public TeltaNexLabel label4;
		public TeltaNexLabel label2;
		public TeltaNexLabel label45;
		public TeltaNexLabel label44;
		public TeltaNexLabel label43;
		public TeltaNexLabel label42;
		public TeltaNexLabel label41;
		public TeltaNexLabel label40;
		public TeltaNexLabel label39;
		public TeltaNexLabel label38;
		public TeltaNexLabel label37;
		/// <summary>
		/// Band1Slider is the slider every fan-out property getter reads from; the other band
		/// sliders are reached only through _faders in this code.
		/// </summary>
		public TeltaNexSliderV Band5Slider;
		public TeltaNexSliderV Band3Slider;
		public TeltaNexSliderV Band31Slider;
		public TeltaNexSliderV Band30Slider;
		public TeltaNexSliderV Band29Slider;
		public TeltaNexSliderV Band28Slider;
		public TeltaNexSliderV Band27Slider;
		public TeltaNexSliderV Band26Slider;
		public TeltaNexSliderV Band25Slider;
		public TeltaNexSliderV Band24Slider;
		public TeltaNexSliderV Band23Slider;
		public TeltaNexSliderV Band22Slider;
		public TeltaNexSliderV Band21Slider;
		public TeltaNexSliderV Band20Slider;
		public TeltaNexSliderV Band19Slider;
		public TeltaNexSliderV Band18Slider;
		public TeltaNexSliderV Band17Slider;
		public TeltaNexSliderV Band16Slider;
		public TeltaNexSliderV Band15Slider;
		public TeltaNexSliderV Band14Slider;
		public TeltaNexSliderV Band13Slider;
		public TeltaNexSliderV Band12Slider;
		public TeltaNexSliderV Band11Slider;
		public TeltaNexSliderV Band10Slider;
		public TeltaNexSliderV Band9Slider;
		public TeltaNexSliderV Band8Slider;
		public TeltaNexSliderV Band7Slider;
		public TeltaNexSliderV Band6Slider;
		public TeltaNexSliderV Band4Slider;
		public TeltaNexSliderV Band2Slider;
		public TeltaNexSliderV Band1Slider;

		#endregion

		#region Public Properties

		/// <summary>
		/// The override only attaches a designer default of 566 by 234; both accessors pass
		/// straight through to the base property.
		/// </summary>
		[DefaultValue(typeof(Size), "566, 234")]
		public override Size ControlSize
		{
			get
			{
				return base.ControlSize;
			}
			set
			{
				base.ControlSize = value;
			}
		}

		/// <summary>
		/// The property grid sorts categories by name, and tab characters sort before printable
		/// ones, so the more leading tabs a category has, the higher it is listed. The same pattern
		/// is used by the Fader Cap, Channel, Scale and Nudge Buttons categories.
		/// </summary>
		[Category("\t\t\t\t\t\tHiQnet")]
		[DisplayName("Band Parameters")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public UInt16[] BandParameterIDs
		{
			// The getter returns the stored array itself and the setter keeps the caller's
			// reference, so later edits to that array are seen by the panel without calling the
			// setter again.
			get { return _parameterIDs; }
			set { _parameterIDs = value; }
		}

		/// <summary>
		/// Write-only. Setting true calls SetTabletLayout; setting false only stores the flag and
		/// does not undo a layout already applied.
		/// </summary>
		public bool Tablet
		{
			set
			{
				_tablet = value;
				if (_tablet)
					this.SetTabletLayout();
			}
		}

		#endregion

		#region Fader Overrides

		#region LabelProperties

		/// <summary>
		/// The getter reports GainLabel's font, but the setter writes the same Font instance to
		/// four labels: label5, GainLabel, label3 and FrequencyLabel.
		/// </summary>
		[Category("Label Appearance")]
		[DisplayName("Label Font")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif")]
		[TypeConverter(typeof(TeltaNexFontContverter))]
		[Editor(typeof(FontEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font LabelFont
		{
			get
			{
				return this.GainLabel.Font;
			}
			set
			{
				this.label5.Font = value;
				this.GainLabel.Font = value;
				this.label3.Font = value;
				this.FrequencyLabel.Font = value;
			}
		}
		#endregion

		#region FaderProperties
		/// <summary>
		/// The getter reads FreqLabel1. The setter gives one shared Font instance to all 31
		/// frequency labels and to the scale labels, so any new label meant to follow this font
		/// must be added to the list.
		/// </summary>
		[Category("Fader Appearance")]
		[DisplayName("Fader Font")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif")]
		[TypeConverter(typeof(TeltaNexFontContverter))]
		[Editor(typeof(FontEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font FaderFont
		{
			get
			{
				return this.FreqLabel1.Font;
			}
			set 
			{
				this.FreqLabel1.Font = value;
				this.FreqLabel2.Font = value;
				this.FreqLabel3.Font = value;
				this.FreqLabel4.Font = value;
				this.FreqLabel5.Font = value;

				this.FreqLabel6.Font = value;
				this.FreqLabel7.Font = value;
				this.FreqLabel8.Font = value;
				this.FreqLabel9.Font = value;
				this.FreqLabel10.Font = value;
				this.FreqLabel11.Font = value;
				this.FreqLabel12.Font = value;

				this.FreqLabel13.Font = value;
				this.FreqLabel14.Font = value;
				this.FreqLabel15.Font = value;
				this.FreqLabel16.Font = value;
				this.FreqLabel17.Font = value;
				this.FreqLabel18.Font = value;
				this.FreqLabel19.Font = value;

				this.FreqLabel20.Font = value;
				this.FreqLabel21.Font = value;
				this.FreqLabel22.Font = value;
				this.FreqLabel23.Font = value;
				this.FreqLabel24.Font = value;
				this.FreqLabel25.Font = value;
				this.FreqLabel26.Font = value;

				this.FreqLabel27.Font = value;
				this.FreqLabel28.Font = value;
				this.FreqLabel29.Font = value;
				this.FreqLabel30.Font = value;
				this.FreqLabel31.Font = value;
				this.label2.Font = value;
				this.label4.Font = value;

				this.label37.Font = value;
				this.label38.Font = value;
				this.label39.Font = value;
				this.label40.Font = value;
				this.label41.Font = value;
				this.label42.Font = value;
				this.label43.Font = value;

				this.label44.Font = value;
				this.label45.Font = value;

			}
		}

		/// <summary>
		/// Reads from Band1Slider; writes assign the color to each slider in _faders.
		/// </summary>
		[Category("Fader Appearance")]
		[DisplayName("Fader Background Color")]
		[Description("The background color for the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color FaderBackgroundColor
		{
			get { return Band1Slider.BackColor; }
			set
			{
				for (int i = 0; i < _faders.Length; i++)
				{
					this._faders[i].BackColor = value;
				}
			}
		}

		/// <summary>
		/// The same Image object is assigned to every fader, so they share it rather than each
		/// holding its own.
		/// </summary>
		[Category("Fader Appearance")]
		[DisplayName("Fader Background Image")]
		public Image FaderBackgroundImage
		{
			get { return Band1Slider.BackgroundImage; }
			set
			{
				for (int i = 0; i < _faders.Length; i++)
				{
					this._faders[i].BackgroundImage = value;
				}
			}
		}

		/// <summary>
		/// Every fader gets the same size; their locations are left as they are, so growing them
		/// can make neighbours overlap unless the layout is also changed.
		/// </summary>
		[Category("Fader Appearance")]
		[DisplayName("Fader Size")]
		public Size FaderSize
		{
			get { return Band1Slider.Size; }
			set
			{
				for (int i = 0; i < _faders.Length; i++)
				{
					this._faders[i].Size = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Besides the panel itself, only GainLabel's BackColor is kept in step here; the other
		/// labels keep whatever they had.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				this.GainLabel.BackColor = value;
			}
		}
		#endregion

		#region FaderCap Specific Properities
		/// <summary>
		/// The getter can return the flipped image, because the setter may swap the image before
		/// handing it to the faders.
		/// </summary>
		[Category("\t\t\t\tFader Cap")]
		[PropertyOrder(100)]
		[DisplayName("Fader Cap Image")]
		[Description("USE ONLY in DevStudio Not in SystemArchitect, the fader cap image.")]
		[Editor(typeof(SliderImageInfoEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image KnobImage
		{
			get { return Band1Slider.KnobImage; }
			set
			{
				Image i = value;
				// If the incoming image is the stored cap image and a distinct flipped version
				// exists, the flipped one is used. For example, setting KnobImage to
				// _knobInfo.Image sends _knobInfo.ImageFlipped to every fader, while any other
				// image is passed on unchanged.
				if (i == _knobInfo.Image && _knobInfo.ImageFlipped != null && i != _knobInfo.ImageFlipped)
					i = _knobInfo.ImageFlipped;

				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].KnobImage = i;
				}
			}
		}

		/// <summary>
		/// Hidden from code serialization, so only the Image-typed KnobImage above is written out
		/// by the designer; both share the display name "Fader Cap Image".
		/// </summary>
		[Category("\t\t\t\tFader Cap")]
		[PropertyOrder(105)]
		[DisplayName("Fader Cap Image")]
		[Description("The image that is used for the fader cap.")]
		[Editor(typeof(SliderImageInfoEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageInfoConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoItem KnobImageInfo
		{
			get { return _knobInfo; }
			set
			{
				// A Handle of -1 leaves the stored info and KnobSize untouched.
				if (value.Handle != -1)
				{
					_knobInfo = value;
					// KnobSize is set through its property descriptor rather than directly, so the
					// designer sees the change. The size comes from the cap image in the new info.
					TypeDescriptor.GetProperties(this)["KnobSize"].SetValue(this, new Size(_knobInfo.Image.Width, _knobInfo.Image.Height));
				}

				// This loop runs even when the new value was rejected, so the previously stored
				// info is pushed to the faders again.
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].KnobImageInfo = _knobInfo;
				}
			}
		}

		/// <summary>
		/// The 0,0 reset rule in the description is left to each slider; this panel only copies the
		/// size to them. KnobImageInfo's setter also writes this property through the type
		/// descriptor.
		/// </summary>
		[Category("\t\t\t\tFader Cap")]
		[PropertyOrder(110)]
		[DisplayName("Fader Cap Size")]
		[Description("The size of the fader cap.  Set to 0,0 to reset to actual image size.")]
		public Size KnobSize
		{
			get { return Band1Slider.KnobSize; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].KnobSize = value;
				}
			}
		}

		/// <summary>
		/// Every fader gets the same X,Y cap offset in pixels; the getter reports Band1Slider's
		/// offset.
		/// </summary>
		[Category("\t\t\t\tFader Cap")]
		[PropertyOrder(120)]
		[DisplayName("Fader Cap Offset")]
		[Description("X,Y offset for fader cap, in pixels.")]
		[DefaultValue(typeof(Point), "0,0")]
		public Point FaderCapBias
		{
			get { return Band1Slider.FaderCapBias; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].FaderCapBias = value;
				}
			}
		}

		/// <summary>
		/// Copies the hot-spot mode to every fader; the default FaderCap matches the slider
		/// property it mirrors.
		/// </summary>
		[Category("\t\t\t\tFader Cap")]
		[PropertyOrder(140)]
		[DisplayName("Hot Spot")]
		[Description("Sets mouse sensitivity to the fader cap or the entire length of the fader.")]
		[DefaultValue(typeof(FaderHotSpot), "FaderCap")]
		public FaderHotSpot ExtendedSensitivity
		{
			get { return Band1Slider.ExtendedSensitivity; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ExtendedSensitivity = value;
				}
			}
		}
		#endregion

		#region Bump Overrides

		/// <summary>
		/// This Image form is the one the designer serializes; BumpUpInfo below has the same
		/// display name and order but is hidden from serialization.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(200)]
		[DisplayName("Up Image")]
		[Description("USE ONLY in DevStudio Not in SystemArchitect.")]
		[Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image BumpUpImage
		{
			get { return Band1Slider.BumpUpImage; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpUpImage = value;
				}
			}
		}

		[Category("\tNudge Buttons")]
		[PropertyOrder(200)]
		[DisplayName("Up Image")]
		[Description("The up image for the nudge button")]
		[Editor(typeof(ImageInfoEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageInfoConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoItem BumpUpInfo
		{
			get { return _bumpUpInfo; }
			set
			{
				// Same rule as KnobImageInfo: Handle -1 keeps the stored item, and the loop still
				// re-applies the stored item to all faders. It sets no size, unlike the cap.
				if (value.Handle != -1)
				{
					_bumpUpInfo = value;
				}

				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpUpInfo = _bumpUpInfo;
				}
			}
		}

		/// <summary>
		/// Pressed-state counterpart of BumpUpImage, copied to every fader.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(210)]
		[DisplayName("Up Pushed Image")]
		[Description("USE ONLY in DevStudio Not in SystemArchitect.")]
		[Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image BumpUpPImage
		{
			get { return Band1Slider.BumpUpPImage; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpUpPImage = value;
				}
			}
		}

		/// <summary>
		/// Same keep-on-minus-one rule as BumpUpInfo, for the pressed up image.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(210)]
		[DisplayName("Up Pushed Image")]
		[Description("The up pushed image for the nudge button")]
		[Editor(typeof(ImageInfoEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageInfoConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoItem BumpUpPInfo
		{
			get { return _bumpUpPInfo; }
			set
			{
				if (value.Handle != -1)
				{
					_bumpUpPInfo = value;
				}

				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpUpPInfo = _bumpUpPInfo;
				}
			}
		}
		
		/// <summary>
		/// Image form of the down nudge image; the designer serializes this one rather than
		/// BumpDnInfo.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(220)]
		[DisplayName("Down Image")]
		[Description("USE ONLY in DevStudio Not in SystemArchitect.")]
		[Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image BumpDnImage
		{
			get { return Band1Slider.BumpDnImage; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpDnImage = value;
				}
			}
		}

		/// <summary>
		/// Handle -1 keeps the stored down image info, and the stored item is still re-sent to
		/// every fader.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(220)]
		[DisplayName("Down Image")]
		[Description("The down image for the nudge button")]
		[Editor(typeof(ImageInfoEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageInfoConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoItem BumpDnInfo
		{
			get { return _bumpDnInfo; }
			set 
			{
				if (value.Handle != -1)
				{
					_bumpDnInfo = value;
				}

				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpDnInfo = _bumpDnInfo;
				}
			}
		}
		
		/// <summary>
		/// Pressed-state counterpart of BumpDnImage, copied to every fader.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(230)]
		[DisplayName("Down Pushed Image")]
		[Description("USE ONLY in DevStudio Not in SystemArchitect.")]
		[Editor("TELTANEX.VALRIBEX.Controls.ImageEditor", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image BumpDnPImage
		{
			get { return Band1Slider.BumpDnPImage; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpDnPImage = value;
				}
			}
		}

		/// <summary>
		/// Same keep-on-minus-one rule, for the pressed down image.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(230)]
		[DisplayName("Down Pushed Image")]
		[Description("The down pushed image for the nudge button")]
		[Editor(typeof(ImageInfoEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageInfoConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageInfoItem BumpDnPInfo
		{
			get { return _bumpDnPInfo; }
			set 
			{
				if (value.Handle != -1)
				{
					_bumpDnPInfo = value;
				}

				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpDnPInfo = _bumpDnPInfo;
				}
			}
		}

		/// <summary>
		/// One nudge-button placement is copied to every fader; the default None matches the
		/// slider's own default.
		/// </summary>
		[Category("\tNudge Buttons")]
		[PropertyOrder(100)]
		[DisplayName("Nudge Button Location")]
		[Description("The location of the 'Nudge' buttons.")]
		[DefaultValue(typeof(BumpLocationV), "None")]
		public BumpLocationV BumpLocV
		{
			get { return Band1Slider.BumpLocV; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].BumpLocV = value;
				}
			}
		}
		#endregion

		#region Channel Overrides
		/// <summary>
		/// Copies one channel color to every fader; reads report Band1Slider's color.
		/// </summary>
		[Category("\t\t\tChannel")]
		[PropertyOrder(200)]
		[DisplayName("Channel Color")]
		[Description("The color of fader channel.")]
		[DefaultValue(typeof(Color), "Black")]
		public Color ChannelColor
		{
			get { return Band1Slider.ChannelColor; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ChannelColor = value;
				}
			}
		}

		/// <summary>
		/// Channel width is copied unchanged to every fader; the default is 2.
		/// </summary>
		[Category("\t\t\tChannel")]
		[PropertyOrder(220)]
		[DisplayName("Channel Width")]
		[Description("The width of the fader channel.")]
		[DefaultValue(2f)]
		public float ChannelWidth
		{
			get { return Band1Slider.ChannelWidth; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ChannelWidth = value;
				}
			}
		}

		/// <summary>
		/// Stored as a fraction of length and shown as a percentage by PercentConverter. With the
		/// defaults 0.07 and 0.93, the channel runs from 7% to 93% of the fader, which is 86% of
		/// its length.
		/// </summary>
		[Category("\t\t\tChannel")]
		[PropertyOrder(230)]
		[DisplayName("Channel Start")]
		[Description("The distance, as a percentage of length, from the bottom or left edge to where the fader channel will start.")]
		[DefaultValue(0.07f)]
		[TypeConverter(typeof(PercentConverter))]
		public float ChannelStart
		{
			// No range check happens here, so a start greater than ChannelEnd is passed on to the
			// sliders as given.
			get { return Band1Slider.ChannelStart; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ChannelStart = value;
				}
			}
		}

		/// <summary>
		/// The fraction of length, measured from the bottom or left edge, where the channel ends;
		/// it pairs with ChannelStart.
		/// </summary>
		[Category("\t\t\tChannel")]
		[PropertyOrder(240)]
		[DisplayName("Channel End")]
		[Description("The distance, as a percentage of length, from the bottom or left edge to where the fader channel will end.")]
		[DefaultValue(0.93f)]
		[TypeConverter(typeof(PercentConverter))]
		public float ChannelEnd
		{
			get { return Band1Slider.ChannelEnd; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ChannelEnd = value;
				}
			}
		}

		/// <summary>
		/// A fraction of width rather than length, so 0.5 places the channel midway across each
		/// fader.
		/// </summary>
		[Category("\t\t\tChannel")]
		[PropertyOrder(250)]
		[DisplayName("Channel Center")]
		[Description("The distance, as a percentage of width, from the bottom or left edge to where the fader channel will be located.")]
		[DefaultValue((0.5f))]
		[TypeConverter(typeof(PercentConverter))]
		public float ChannelCenter
		{
			get { return Band1Slider.ChannelCenter; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].ChannelCenter = value;
				}
			}
		}
		#endregion

		#region Scale Overrides
		/// <summary>
		/// Turns tick marks on or off for every fader at once.
		/// </summary>
		[Category("\t\tScale")]
		[PropertyOrder(100)]
		[DisplayName("Display Tick Marks")]
		[Description("Displays tick marks for the control, when set to 'True'.")]
		[DefaultValue(false)]
		public bool DisplayTicks
		{
			get { return Band1Slider.DisplayTicks; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].DisplayTicks = value;
				}
			}
		}

		/// <summary>
		/// The same major-tick count, 11 by default, is copied to every fader; the value is not
		/// checked here.
		/// </summary>
		[Category("\t\tScale")]
		[PropertyOrder(110)]
		[DisplayName("Number of Major Ticks")]
		[Description("The number of major tick marks displayed on the control.")]
		[DefaultValue(11)]
		public int TickCount
		{
			get { return Band1Slider.TickCount; }
			set
			{
				for (int a = 0; a < _faders.Length; a++)
				{
					this._faders[a].TickCount = value;
				}
			}
		}
		#endregion
	}
}
