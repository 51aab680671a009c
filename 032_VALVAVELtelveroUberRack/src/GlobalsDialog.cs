using System.Drawing;
using System.Windows.Forms;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The hardware information window: the device-wide settings of its last globals message.</summary>
	public class GlobalsDialog : Form
	{
		private readonly Label _SampleRate = new Label { AutoSize = true, Location = new Point(12, 12) };
		private readonly Label _FireState = new Label { AutoSize = true, Location = new Point(12, 36) };

		public GlobalsDialog(Globals globals)
		{
			Text = "Hardware Information";
			ClientSize = new Size(240, 64);
			Controls.Add(_SampleRate);
			Controls.Add(_FireState);
			UpdateGlobals(globals);
		}

		/// <summary>Shows the settings of a newer globals message.</summary>
		public void UpdateGlobals(Globals globals)
		{
			_SampleRate.Text = "Sample rate: " + (globals.SampleRate == 0 ? "96 kHz" : "48 kHz");
			_FireState.Text = "Fire alarm: " + (globals.FireState == 2 ? "active" : "clear");
		}
	}
}
