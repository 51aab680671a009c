/*
 * Builds a 31-band graphic EQ panel and gives all its faders one shared scale setup. The
 * constructor collects the designer's Band1Slider to Band31Slider into _faders in order. It then
 * labels each band with its entry from _ISOFreqs, loads the default knob and bump images, and
 * attaches Fader_SizeChanged to every fader. Each scale property reads from Band1Slider and writes
 * to every element of _faders, so all bands are styled alike and a getter reports the first band
 * only. HiddenProperties and FactoryHiddenProperties extend the base name lists with this
 * control's image-related property names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace VALVAVEL.telvero.UberRack.Controls
{
    public partial class GEQFaderPanel : telveroUserControl
    {
        /// <summary>
        /// Band centre frequencies in Hz, 31 entries ordered low to high; entry i supplies the text
        /// of FreqLabel(i+1), so 20 Hz labels band 1 and 20000 Hz labels band 31.
        /// </summary>
        private double[] _ISOFreqs = new double[] {
            20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 
            200, 250, 315, 400, 500, 630, 800, 1000,
            1250, 1600, 2000, 2500, 3150, 4000, 5000,
            6300, 8000, 10000, 12500, 16000, 20000
        };

		#region UberRack dictionary entries

		#region internals
        /// <summary>
        /// The constructor replaces this with an item wrapping the knob image read from this
        /// control's resources.
        /// </summary>
        private ImageInfoItem _knobInfo = new ImageInfoItem();

        /// <summary>
        /// The constructor replaces both bump-up items with ImageLibrarian lookups of embedded PNG
        /// resources.
        /// </summary>
        private ImageInfoItem _bumpUpInfo = new ImageInfoItem();
        private ImageInfoItem _bumpUpPInfo = new ImageInfoItem();

        /// <summary>
        /// Filled the same way as the bump-up pair, from the BumpDn4 resources.
        /// </summary>
        private ImageInfoItem _bumpDnInfo = new ImageInfoItem();
        private ImageInfoItem _bumpDnPInfo = new ImageInfoItem();
	#endregion

		#region scale properties

		/// <summary>
		/// Whether the scale will be diplayed with major tick markers and tick values
		/// </summary>
		[Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(120)]
        [DisplayName("Display Tick Values")]
		[DefaultValue(false)]
		[Description("Displays the value of a tick mark next to major tick marks when set to 'True'.")]
		public bool TickLabels
		{
            // Reports the first band's setting; after a write all 31 faders hold the same value,
            // so this stands for the whole panel.
            get { return ((TeltaNexContinuousControl)Band1Slider).TickLabels; }
			set
			{
                // The cast is needed because these tick properties are reached through
                // TeltaNexContinuousControl rather than TeltaNexSliderV.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).TickLabels = value;
                }
			}
		}

		/// <summary>
		/// The font used on for the tick labels
		/// </summary>
        [Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(400)]
        [DisplayName("Font")]
		[DefaultValue(typeof(Font), "Microsoft Sans Serif")]
		[TypeConverter(typeof(TeltaNexFontContverter))]
		[Editor(typeof(FontEditor), typeof(UITypeEditor))]
		[Description("The font used for the value displayed next to major tick marks.")]
		public Font TickFont
		{
			// Font is read from and written to the sliders directly, with no cast, because it is
			// set on each fader as a control.
			get { return Band1Slider.Font; }
			set
			{
				for (int i = 0; i < _faders.Length; i++)
				{
					_faders[i].Font = value;
				}
			}
		}

		/// <summary>
		/// The format used for the tick values
		/// </summary>
        [Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(150)]
        [DisplayName("Value Format")]
		[DefaultValue("0.##")]
        [Description ("The format of the value displayed next to major tick marks.")]
		public override string Format
		{
			// Overrides the base Format and routes it to the faders, so the string controls how
			// their major-tick values are shown rather than anything drawn by the panel itself.
			get { return Band1Slider.Format; }
			set
			{
                // Any format string is passed through unchanged to each of the 31 faders.
                for (int i = 0; i < _faders.Length; i++)
                {
					_faders[i].Format = value;
                }
			}
		}

		/// <summary>
		/// The color of the major tick markers
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(200)]
        [DisplayName("Major Tick Color")]
		[DefaultValue(typeof(Color), "Black")]
        [Description("The color of major tick marks.")]
		public Color MajorTickColor
		{
            // Like the other tick properties, the value lives on the sliders and the panel keeps
            // no copy of its own.
            get { return ((TeltaNexContinuousControl)Band1Slider).MajorTickColor; }
			set
			{
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).MajorTickColor = value;
                }
			}
		}

		/// <summary>
		/// The length of the major tick markers
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(210)]
        [DisplayName("Major Tick Length")]
		[DefaultValue(6)]
        [Description("The length, in pixels, of major tick marks.")]
		public int MajorTickLength
		{
            get { return ((TeltaNexContinuousControl)Band1Slider).MajorTickLength; }
			set
			{
                // A change reaches every fader in one pass, keeping their tick lengths equal.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).MajorTickLength = value;
                }
			}
		}

		/// <summary>
		/// The number of minor tick marks displayed between each major tick mark
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(300)]
        [DisplayName("Number of Minor Ticks")]
		[DefaultValue(0)]
        [Description ("The number of minor tick marks displayed between major tick marks.")]
		public int MinorInterval
		{
            get { return ((TeltaNexContinuousControl)Band1Slider).MinorInterval; }
			set
			{
                // The count is passed to each fader unchanged.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).MinorInterval = value;
                }
			}
		}

		/// <summary>
		/// The color of the minor tick markers
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(310)]
        [DisplayName("Minor Tick Color")]
		[DefaultValue(typeof(Color), "DarkBlue")]
        [Description("The color of minor tick marks.")]
		public Color MinorTickColor
		{
            get { return ((TeltaNexContinuousControl)Band1Slider).MinorTickColor; }
			set
			{
                // The same loop as MajorTickColor, applied to the minor ticks.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).MinorTickColor = value;
                }
			}
		}

		/// <summary>
		/// The length of the minor tick markers
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(320)]
        [DisplayName("Minor Tick Length")]
		[DefaultValue(3)]
        [Description("The length, in pixels, of minor tick marks.")]
		public int MinorTickLength
		{
            get { return ((TeltaNexContinuousControl)Band1Slider).MinorTickLength; }
			set
			{
                // Each fader gets the same length, so minor ticks stay aligned across bands.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexContinuousControl)_faders[i]).MinorTickLength = value;
                }
			}
		}

		/// <summary>
		/// Where are the ticks positioned in relation to the slider
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(370)]
        [DisplayName("Tick Location")]
		[DefaultValue(TickLocV.LeftSide)]
        [Description("The location of the tick marks relative to the fader channel.")]
		public TickLocV TickLocationV
		{
			// TickLocationV is set on TeltaNexSliderV directly, so no cast is used here.
			get { return this.Band1Slider.TickLocationV; }
			set
			{
            	// Writes the same side to every fader so the scales of all bands sit on the same
            	// side of their channels.
            	for (int i = 0; i < _faders.Length; i++)
				{
					_faders[i].TickLocationV = value;
				}
			}
		}

		/// <summary>
		/// Whether the labels are drawn inside or outside relative to the slider
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(410)]
        [DisplayName("Labels Inside")]
		[DefaultValue(false)]
        [Description("If 'True', labels are drawn between the tick marks and fader channel.  If 'False', tick marks are drawn between the labels and fader channel.")]
		public bool LabelsInside
		{
            // LabelsInside and InsideMargin are reached through the TeltaNexSlider cast.
            get { return ((TeltaNexSlider)Band1Slider).LabelsInside; }
			set
			{
                // Changing this on one fader only would mix label layouts across bands, so the
                // loop sets all of them.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexSlider)_faders[i]).LabelsInside = value;
                }
			}
		}

		/// <summary>
		/// How far inside margin the labels are
		/// </summary>
        [Category("\t\tScale")]
        [Utilities.PropertyOrderAttribute(420)]
        [DisplayName("Label Margin")]
		[DefaultValue(0.07f)]
        [Description("The amount of space, as a percentage of the width of the control, between the center channel and the tick marks.")]
		[TypeConverter(typeof(PercentConverter))]
		public float InsideMargin
		{
            // The value is a fraction of the control width, shown as a percentage through
            // PercentConverter.
            get { return ((TeltaNexSlider)Band1Slider).InsideMargin; }
			set
			{
                // The same margin is written to every fader.
                for (int i = 0; i < _faders.Length; i++)
                {
                    ((TeltaNexSlider)_faders[i]).InsideMargin = value;
                }
			}
		}
		#endregion

        #endregion

		#region Hidden Properties etc.
		/// <summary>
		/// Ask for the full set of available properties that users are permitted to see
		/// in a property browser
		/// </summary>
		/// <returns></returns>
		public override System.Collections.ArrayList HiddenProperties
		{
			get
			{
				// Takes the base list of names and appends the five image property names of this
				// control before returning it.
				ArrayList ary = base.HiddenProperties;		// set for all controls

				// add control specific properties
				ary.Add("KnobImage");
                ary.Add("BumpDnImage");
                ary.Add("BumpDnPImage");
                ary.Add("BumpUpImage");
                ary.Add("BumpUpPImage");

				return ary;
			}
		}

		/// <summary>
		/// Ask for the set of properties that may not even be seen by a factory owner
		/// </summary>
		/// <returns></returns>
		public override System.Collections.ArrayList FactoryHiddenProperties  // use for locking down access to differnet levels
		{
			get
			{
				// Also starts from base.HiddenProperties and then appends the ImageInfo-style
				// names rather than the image names.
				ArrayList ary = base.HiddenProperties;		// set for all controls

				// add control specific properties
				ary.Add("KnobImageInfo");
                ary.Add("BumpUpInfo");
                ary.Add("BumpUpPInfo");
                ary.Add("BumpDnInfo");
                ary.Add("BumpDnPInfo");

				return ary;
			}
		}

        /// <summary>
        /// Thirty-one consecutive IDs, 3 through 33, one for each band and matching the length of
        /// _ISOFreqs and _faders.
        /// </summary>
        private ushort[] _parameterIDs = new ushort[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33 };

		#endregion


        /// <summary>
        /// Index i holds the slider for band i+1; every slot stays null until the constructor fills
        /// it.
        /// </summary>
        private TeltaNexSliderV[] _faders = new TeltaNexSliderV[31];
		public GEQFaderPanel()
		{
            // Must run first: the BandNSlider and FreqLabelN fields are created here, and the
            // array and label code below would otherwise read null fields.
            this.InitializeComponent();

            // Slots are filled in band order so that _faders[i] lines up with _ISOFreqs[i].
            _faders[0] = Band1Slider;
            _faders[1] = Band2Slider;
            _faders[2] = Band3Slider;
            _faders[3] = Band4Slider;
            _faders[4] = Band5Slider;
            _faders[5] = Band6Slider;
            _faders[6] = Band7Slider;
            _faders[7] = Band8Slider;
            _faders[8] = Band9Slider;
            _faders[9] = Band10Slider;
            _faders[10] = Band11Slider;
            _faders[11] = Band12Slider;
            _faders[12] = Band13Slider;
            _faders[13] = Band14Slider;
            _faders[14] = Band15Slider;
            _faders[15] = Band16Slider;
            _faders[16] = Band17Slider;
            _faders[17] = Band18Slider;
            _faders[18] = Band19Slider;
            _faders[19] = Band20Slider;
            _faders[20] = Band21Slider;
            _faders[21] = Band22Slider;
            _faders[22] = Band23Slider;
            _faders[23] = Band24Slider;
            _faders[24] = Band25Slider;
            _faders[25] = Band26Slider;
            _faders[26] = Band27Slider;
            _faders[27] = Band28Slider;
            _faders[28] = Band29Slider;
            _faders[29] = Band30Slider;
            _faders[30] = Band31Slider;

            // What the control originally did with the "Default" images
            // Belongs in the properties sheet as a legacy, but can't be done with constructor
            Image knobImage  = (Image)(new ComponentResourceManager(typeof(GEQFaderPanel)).GetObject("Band1Slider.KnobImage"));
            // Wraps the resource image in an ImageInfoItem of type kWinRes to serve as the default
            // knob.
            this._knobInfo = new ImageInfoItem(-1, null,
				knobImage,
				true,
				ResType.kWinRes);

            // A single shared librarian instance resolves the embedded bump images by their
            // manifest resource names.
            ImageLibrarian imageLib = ImageLibrarian.Instance;

            // Each lookup returns an ImageInfoItem that replaces the placeholder created at field
            // initialisation.
            _bumpUpInfo = imageLib.LookupResource("TELTANEX.VALRIBEX.Controls.Images.BumpUp6.png", ResType.kWinRes);
            _bumpUpPInfo = imageLib.LookupResource("TELTANEX.VALRIBEX.Controls.Images.BumpUp6P.png", ResType.kWinRes);
            _bumpDnInfo = imageLib.LookupResource("TELTANEX.VALRIBEX.Controls.Images.BumpDn4.png", ResType.kWinRes);
            _bumpDnPInfo = imageLib.LookupResource("TELTANEX.VALRIBEX.Controls.Images.BumpDn4P.png", ResType.kWinRes);


            // Marks the panel as a soft control in its compatibility setting.
            this._controlType = eControlCompatibility.kSoft;
            // Whole-number formats suit the low bands, for example 20 gives "20".
            FreqLabel1.Text = String.Format("{0:##}", _ISOFreqs[0]);
            FreqLabel2.Text = String.Format("{0:##}", _ISOFreqs[1]);
            // 31.5 needs the optional decimal digit and is shown as "31.5".
            FreqLabel3.Text = String.Format("{0:##.#}", _ISOFreqs[2]);
            FreqLabel4.Text = String.Format("{0:##}", _ISOFreqs[3]);
            FreqLabel5.Text = String.Format("{0:##}", _ISOFreqs[4]);
            FreqLabel6.Text = String.Format("{0:##}", _ISOFreqs[5]);
            FreqLabel7.Text = String.Format("{0:##}", _ISOFreqs[6]);
            FreqLabel8.Text = String.Format("{0:##}", _ISOFreqs[7]);
            // Three-digit values from 125 to 800 use "###", for example 125 gives "125".
            FreqLabel9.Text = String.Format("{0:###}", _ISOFreqs[8]);
            FreqLabel10.Text = String.Format("{0:###}", _ISOFreqs[9]);
            FreqLabel11.Text = String.Format("{0:###}", _ISOFreqs[10]);
            FreqLabel12.Text = String.Format("{0:###}", _ISOFreqs[11]);
            FreqLabel13.Text = String.Format("{0:###}", _ISOFreqs[12]);
            FreqLabel14.Text = String.Format("{0:###}", _ISOFreqs[13]);
            FreqLabel15.Text = String.Format("{0:###}", _ISOFreqs[14]);
            FreqLabel16.Text = String.Format("{0:###}", _ISOFreqs[15]);
            FreqLabel17.Text = String.Format("{0:###}", _ISOFreqs[16]);
            // From 1000 Hz up, values are shown in kHz with an optional decimal: 1000/1000 = 1
            // gives "1k", and 1600 gives "1.6k".
            FreqLabel18.Text = String.Format("{0:##.#}k", _ISOFreqs[17] / 1000);
            FreqLabel19.Text = String.Format("{0:##.#}k", _ISOFreqs[18] / 1000);
            FreqLabel20.Text = String.Format("{0:##.#}k", _ISOFreqs[19] / 1000);
            FreqLabel21.Text = String.Format("{0:##.#}k", _ISOFreqs[20] / 1000);
            FreqLabel22.Text = String.Format("{0:##.#}k", _ISOFreqs[21] / 1000);
            // Truncates instead of rounding: 3150/100 = 31.5, floored to 31, then divided by 10
            // gives 3.1, so the label reads "3.1k".
            FreqLabel23.Text = String.Format("{0:##.#}k", Math.Floor(_ISOFreqs[22] / 100) / 10);
            FreqLabel24.Text = String.Format("{0:##.#}k", _ISOFreqs[23] / 1000);
            FreqLabel25.Text = String.Format("{0:##.#}k", _ISOFreqs[24] / 1000);
            FreqLabel26.Text = String.Format("{0:##.#}k", _ISOFreqs[25] / 1000);
            FreqLabel27.Text = String.Format("{0:##.#}k", _ISOFreqs[26] / 1000);
            // From 10000 Hz up only whole kHz are shown, for example 10000 gives "10k" and 20000
            // gives "20k"; 12500 loses its fraction.
            FreqLabel28.Text = String.Format("{0:##}k", _ISOFreqs[27] / 1000);
            FreqLabel29.Text = String.Format("{0:##}k", _ISOFreqs[28] / 1000);
            FreqLabel30.Text = String.Format("{0:##}k", _ISOFreqs[29] / 1000);
            FreqLabel31.Text = String.Format("{0:##}k", _ISOFreqs[30] / 1000);


            // Shared with non-soft
            GainLabel._IsDragable = false;

            // All 31 faders share one SizeChanged handler, so a resize of any band runs
            // Fader_SizeChanged with that fader as sender.
            for (int i = 0; i < _faders.Length; i++)
            {
                _faders[i].SizeChanged += new EventHandler(Fader_SizeChanged);
            }
		}
	}
}
