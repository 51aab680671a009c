using System.ComponentModel;
using System.Drawing;

using TELTANEX.VALRIBEX.Controls;

namespace VALVAVEL.telvero.UberRack.Controls
{
	/// <summary>
	/// Base of the telvero composite controls (GEQFaderPanel): a TeltaNexControl whose size and
	/// value format a derived panel may pass on to its parts.
	/// </summary>
	public class telveroUserControl : TeltaNexControl
	{
		private string _Format = "0.##";

		/// <summary>The control's size as the property browser shows it.</summary>
		[Category("Layout")]
		public virtual Size ControlSize
		{
			get { return Size; }
			set { Size = value; }
		}

		/// <summary>The format of the values the control shows.</summary>
		public virtual string Format
		{
			get { return _Format; }
			set { _Format = value; }
		}
	}
}
