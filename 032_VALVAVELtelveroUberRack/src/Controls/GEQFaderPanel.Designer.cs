using System;
using System.Drawing;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;

namespace VALVAVEL.telvero.UberRack.Controls
{
	/// <summary>
	/// The designer part of the panel, rebuilt plainly from what the other two parts use: the
	/// heading labels ("Gain", "Frequency") over 31 vertical faders, a band's frequency label
	/// under each fader (the constructor fills in their text), and a ±15 dB scale in 3 dB steps
	/// at the left (label2, label4, label37 to label45).
	/// </summary>
	public partial class GEQFaderPanel
	{
		private const int SCALE_WIDTH = 28;
		private const int HEADING_HEIGHT = 18;
		private const int FREQ_LABEL_HEIGHT = 14;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			this.label5 = NewLabel("label5", "Gain:");
			this.GainLabel = NewLabel("GainLabel", "");
			this.label3 = NewLabel("label3", "Frequency:");
			this.FrequencyLabel = NewLabel("FrequencyLabel", "");

			TeltaNexSliderV[] sliders = new TeltaNexSliderV[31];
			TeltaNexLabel[] freqLabels = new TeltaNexLabel[31];
			for (int i = 0; i < 31; i++)
			{
				sliders[i] = new TeltaNexSliderV();
				sliders[i].Name = "Band" + (i + 1) + "Slider";
				sliders[i].Size = new Size(15, 200);
				sliders[i].TabIndex = i;
				freqLabels[i] = NewLabel("FreqLabel" + (i + 1), "");
				freqLabels[i].TextAlign = ContentAlignment.TopCenter;
				this.Controls.Add(sliders[i]);
			}
			this.Band1Slider = sliders[0]; this.Band2Slider = sliders[1]; this.Band3Slider = sliders[2];
			this.Band4Slider = sliders[3]; this.Band5Slider = sliders[4]; this.Band6Slider = sliders[5];
			this.Band7Slider = sliders[6]; this.Band8Slider = sliders[7]; this.Band9Slider = sliders[8];
			this.Band10Slider = sliders[9]; this.Band11Slider = sliders[10]; this.Band12Slider = sliders[11];
			this.Band13Slider = sliders[12]; this.Band14Slider = sliders[13]; this.Band15Slider = sliders[14];
			this.Band16Slider = sliders[15]; this.Band17Slider = sliders[16]; this.Band18Slider = sliders[17];
			this.Band19Slider = sliders[18]; this.Band20Slider = sliders[19]; this.Band21Slider = sliders[20];
			this.Band22Slider = sliders[21]; this.Band23Slider = sliders[22]; this.Band24Slider = sliders[23];
			this.Band25Slider = sliders[24]; this.Band26Slider = sliders[25]; this.Band27Slider = sliders[26];
			this.Band28Slider = sliders[27]; this.Band29Slider = sliders[28]; this.Band30Slider = sliders[29];
			this.Band31Slider = sliders[30];
			this.FreqLabel1 = freqLabels[0]; this.FreqLabel2 = freqLabels[1]; this.FreqLabel3 = freqLabels[2];
			this.FreqLabel4 = freqLabels[3]; this.FreqLabel5 = freqLabels[4]; this.FreqLabel6 = freqLabels[5];
			this.FreqLabel7 = freqLabels[6]; this.FreqLabel8 = freqLabels[7]; this.FreqLabel9 = freqLabels[8];
			this.FreqLabel10 = freqLabels[9]; this.FreqLabel11 = freqLabels[10]; this.FreqLabel12 = freqLabels[11];
			this.FreqLabel13 = freqLabels[12]; this.FreqLabel14 = freqLabels[13]; this.FreqLabel15 = freqLabels[14];
			this.FreqLabel16 = freqLabels[15]; this.FreqLabel17 = freqLabels[16]; this.FreqLabel18 = freqLabels[17];
			this.FreqLabel19 = freqLabels[18]; this.FreqLabel20 = freqLabels[19]; this.FreqLabel21 = freqLabels[20];
			this.FreqLabel22 = freqLabels[21]; this.FreqLabel23 = freqLabels[22]; this.FreqLabel24 = freqLabels[23];
			this.FreqLabel25 = freqLabels[24]; this.FreqLabel26 = freqLabels[25]; this.FreqLabel27 = freqLabels[26];
			this.FreqLabel28 = freqLabels[27]; this.FreqLabel29 = freqLabels[28]; this.FreqLabel30 = freqLabels[29];
			this.FreqLabel31 = freqLabels[30];

			this.label2 = NewLabel("label2", "15");
			this.label4 = NewLabel("label4", "12");
			this.label37 = NewLabel("label37", "9");
			this.label38 = NewLabel("label38", "6");
			this.label39 = NewLabel("label39", "3");
			this.label40 = NewLabel("label40", "0");
			this.label41 = NewLabel("label41", "-3");
			this.label42 = NewLabel("label42", "-6");
			this.label43 = NewLabel("label43", "-9");
			this.label44 = NewLabel("label44", "-12");
			this.label45 = NewLabel("label45", "-15");

			this.Name = "GEQFaderPanel";
			this.Size = new Size(566, 234);
			this.ResumeLayout(false);
			LayoutFaders(sliders[0].Size);
		}

		private TeltaNexLabel NewLabel(string name, string text)
		{
			TeltaNexLabel label = new TeltaNexLabel();
			label.Name = name;
			label.Text = text;
			label.BackColor = Color.Transparent;
			label.Size = new Size(40, FREQ_LABEL_HEIGHT);
			this.Controls.Add(label);
			return label;
		}

		/// <summary>
		/// Places the faders side by side at the given fader size, each band's frequency label
		/// under its fader and the scale labels spread down the left beside the faders' travel.
		/// </summary>
		private void LayoutFaders(Size faderSize)
		{
			TeltaNexLabel[] scale = { label2, label4, label37, label38, label39, label40, label41, label42, label43, label44, label45 };
			TeltaNexLabel[] freq = { FreqLabel1, FreqLabel2, FreqLabel3, FreqLabel4, FreqLabel5, FreqLabel6, FreqLabel7, FreqLabel8,
				FreqLabel9, FreqLabel10, FreqLabel11, FreqLabel12, FreqLabel13, FreqLabel14, FreqLabel15, FreqLabel16, FreqLabel17,
				FreqLabel18, FreqLabel19, FreqLabel20, FreqLabel21, FreqLabel22, FreqLabel23, FreqLabel24, FreqLabel25, FreqLabel26,
				FreqLabel27, FreqLabel28, FreqLabel29, FreqLabel30, FreqLabel31 };
			TeltaNexSliderV[] faders = { Band1Slider, Band2Slider, Band3Slider, Band4Slider, Band5Slider, Band6Slider, Band7Slider,
				Band8Slider, Band9Slider, Band10Slider, Band11Slider, Band12Slider, Band13Slider, Band14Slider, Band15Slider,
				Band16Slider, Band17Slider, Band18Slider, Band19Slider, Band20Slider, Band21Slider, Band22Slider, Band23Slider,
				Band24Slider, Band25Slider, Band26Slider, Band27Slider, Band28Slider, Band29Slider, Band30Slider, Band31Slider };

			label5.Location = new Point(SCALE_WIDTH, 0);
			GainLabel.Location = new Point(label5.Right, 0);
			label3.Location = new Point(GainLabel.Right + 8, 0);
			FrequencyLabel.Location = new Point(label3.Right, 0);

			int pitch = faderSize.Width + 2;
			for (int i = 0; i < faders.Length; i++)
			{
				int x = SCALE_WIDTH + i * pitch;
				faders[i].Location = new Point(x, HEADING_HEIGHT);
				freq[i].Size = new Size(pitch + 8, FREQ_LABEL_HEIGHT);
				freq[i].Location = new Point(x + faderSize.Width / 2 - freq[i].Width / 2, HEADING_HEIGHT + faderSize.Height);
			}
			for (int i = 0; i < scale.Length; i++)
			{
				scale[i].Size = new Size(SCALE_WIDTH - 2, FREQ_LABEL_HEIGHT);
				scale[i].TextAlign = ContentAlignment.MiddleRight;
				int y = HEADING_HEIGHT + i * (faderSize.Height - FREQ_LABEL_HEIGHT) / (scale.Length - 1);
				scale[i].Location = new Point(0, y);
			}
		}

		/// <summary>A fader was resized: the faders and labels are laid out again at its size.</summary>
		private void Fader_SizeChanged(object sender, EventArgs e)
		{
			LayoutFaders(((Control)sender).Size);
		}

		/// <summary>
		/// The layout for a tablet's touch screen: wider faders, so each band can be taken with a
		/// finger, and the panel grown to hold them.
		/// </summary>
		private void SetTabletLayout()
		{
			Size tabletFader = new Size(24, Band1Slider.Height);
			for (int i = 0; i < _faders.Length; i++)
				_faders[i].Size = tabletFader;
			LayoutFaders(tabletFader);
			ControlSize = new Size(SCALE_WIDTH + _faders.Length * (tabletFader.Width + 2), HEADING_HEIGHT + tabletFader.Height + FREQ_LABEL_HEIGHT);
		}
	}
}
