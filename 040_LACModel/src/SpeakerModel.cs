/*
 * Describes one loudspeaker box: its type, attenuation, delay, angles, accessory and geometry.
 * Type drives a set of computed flags built on static classifiers over BoxTypes, and changing it
 * raises notifications for all of them through the inherited OnPropertyChanged. Geometry is kept
 * in public fields and can be read as one value through BoxParams. Refresh restores the defaults,
 * and the constructor calls it once the accessory exists.
 */
using LACUtilities;

namespace LACModel
{
	public class SpeakerModel : BaseVM
	{
		public struct Box
		{
			public float X_top_of_box;
			public float Y_top_of_box;
			public float X_bottom_of_box;
			public float Y_bottom_of_box;
			public float X_center_point;
			public float Y_center_point;
		}

		public BoxTypes Type
		{
			get { return _type; }
			set
			{
				if (_type == value) return;
				_type = value;
                OnPropertyChanged("IsTopBox");
                OnPropertyChanged("IsSpeaker");
                OnPropertyChanged("IsSub");
                OnPropertyChanged("IsNonREARSub");
                OnPropertyChanged("IsREAR");
                OnPropertyChanged("IsV25");
                OnPropertyChanged("IsV20");
                OnPropertyChanged("Type");
				// Changing the type sets Orientation and Polarity to true for non-REAR types and
				// to false for REAR types; both are plain fields and raise no notification.
				this.Orientation = !IsREAR;
				this.Polarity = !IsREAR;
			}
		}
		public float Att
		{
			get { return att; }
			set
			{
				if (att == value) return;
				att = value;
				OnPropertyChanged("Att");
			}
		}
		public float Del
		{
			get { return del; }
			set
			{
				if (del == value) return;
				del = value;
				OnPropertyChanged("Del");
			}
		}

		public float FlownSubDelay
		{
			get { return flownSubDelay; }
			set
			{
				if (flownSubDelay == value)
					return;
				flownSubDelay = value;
				OnPropertyChanged("FlownSubDelay");
			}
		}
		public float AngDeg
		{
			get { return angDeg; }
			set
			{
				if (angDeg == value) return;
				angDeg = value;
				OnPropertyChanged("AngDeg");
			}
		}

		/// <summary>
		/// Accepts the same nine types as IsSpeakerBox, so IsTopBox and IsSpeaker agree for every
		/// type; it reads no instance state.
		/// </summary>
		public bool CanBeATopBox(BoxTypes boxType)
		{
			return (boxType == BoxTypes.VTX_V25_II_CS ||
					boxType == BoxTypes.None ||
					boxType == BoxTypes.VTX_V20 ||
					boxType == BoxTypes.VTX_A6 ||
					boxType == BoxTypes.VTX_A8 ||
					boxType == BoxTypes.VTX_A12 ||
					boxType == BoxTypes.VTX_A12W ||
					boxType == BoxTypes.SRX906LA ||
					boxType == BoxTypes.SRX910LA);
		}

		public bool IsTopBox
		{
			get { return CanBeATopBox(Type); }
		}

		public static bool IsNonREARSubBox(BoxTypes boxType)
		{
			return (boxType == BoxTypes.VTX_G28 ||
							boxType == BoxTypes.VTX_S25 ||
							boxType == BoxTypes.VTX_S28 ||
							boxType == BoxTypes.VTX_B18 ||
							boxType == BoxTypes.VTX_B15 ||
							boxType == BoxTypes.VTX_B15G ||
							boxType == BoxTypes.VTX_B28 ||
							boxType == BoxTypes.SRX918S ||
							boxType == BoxTypes.SRX928S
							);
		}

		/// <summary>
		/// A box counts as a sub when its type is in either the non-REAR list or the REAR list, the
		/// types ending in _C.
		/// </summary>
		public static bool IsSubBox(BoxTypes boxType)
		{
			return IsNonREARSubBox(boxType) || IsREARBox(boxType);
		}

		public static bool IsSpeakerBox(BoxTypes boxType)
		{
			return (BoxTypes.VTX_A6 == boxType ||
							BoxTypes.VTX_A8 == boxType ||
							BoxTypes.VTX_A12 == boxType ||
							BoxTypes.VTX_A12W == boxType ||
							BoxTypes.VTX_V20 == boxType ||
							BoxTypes.None == boxType ||
							BoxTypes.VTX_V25_II_CS == boxType ||
							BoxTypes.SRX906LA == boxType ||
							BoxTypes.SRX910LA == boxType
							);
		}

		public static bool IsREARBox(BoxTypes boxType)
		{
			return (BoxTypes.VTX_B18_C == boxType ||
					BoxTypes.VTX_B28_C == boxType ||
					BoxTypes.VTX_S25_C == boxType ||
					BoxTypes.VTX_S28_C == boxType ||
					BoxTypes.VTX_G28_C == boxType ||
					BoxTypes.VTX_B15_C == boxType ||
					BoxTypes.VTX_B15G_C == boxType ||
					BoxTypes.SRX918S_C == boxType ||
					BoxTypes.SRX928S_C == boxType
					);
		}

		public static bool IsBoxSameAs(BoxTypes lhs, BoxTypes rhs)
		{
			return (lhs == rhs);
		}

		public static bool IsBoxNotSameAs(BoxTypes lhs, BoxTypes rhs)
		{
			return !IsBoxSameAs(lhs, rhs);
		}

		public bool IsSpeaker
		{
			get { return IsSpeakerBox(Type); }
		}

		public bool IsSub
		{
			get { return IsSubBox(Type); }
		}

		public bool IsNonREARSub
		{
			get { return IsNonREARSubBox(Type); }
		}

		public bool IsREAR
		{
			get { return IsREARBox(Type); }
		}

		public bool IsV25
		{
			// None counts as a V25, just as None appears in the speaker and top-box lists.
			get { return Type == BoxTypes.None || Type == BoxTypes.VTX_V25_II_CS; }
		}

		public bool IsV20
		{
			get { return Type == BoxTypes.VTX_V20; }
		}

		/// <summary>
		/// Builds a new Box on each read from the six top, bottom and center fields; a Box taken
		/// earlier does not see later field changes.
		/// </summary>
		public Box BoxParams
		{
			get
			{
				return new Box() {
					X_top_of_box = this.XTopOfBox,
					Y_top_of_box = this.YTopOfBox,
					X_bottom_of_box = this.XBotOfBox,
					Y_bottom_of_box = this.YBotOfBox,
					X_center_point = this.XCenterPt,
					Y_center_point = this.YCenterPt
				};
			}
		}

		/// <summary>
		/// These public fields raise no change notification when written.
		/// </summary>
		public float DelDisp;
		public bool Polarity;
		public bool Orientation;
		public int AngPin;
		public AccessoryModel Accessory;

		private BoxTypes _type;

		private float att;

		private float del;
		private float flownSubDelay;

		// These are here for the public variables exposure 
		public float SAngle;
		public float InclinationAngle;
		public float ActualPointingAngle;
		public float XTopOfBox, YTopOfBox, XBotOfBox, YBotOfBox, XCenterPt, YCenterPt, XTopOfAperture, YTopOfAperture, XBotOfAperture, YBotOfAperture, XGravityX, XGravityY, Draft;

		private float angDeg;

		public SpeakerModel()
		{
			// Accessory must exist before Refresh runs, because Refresh calls Accessory.Refresh.
			Accessory = new AccessoryModel();
			this.XGravityX = this.XGravityY = (float)0.0;
			Refresh();
		}

		public void DeepCopyTo(out SpeakerModel speakerModel)
		{
			// MemberwiseClone copies every field, including the Accessory reference, so the clone
			// is then given its own AccessoryModel built from this one's and the two no longer
			// share it.
			speakerModel = (SpeakerModel)MemberwiseClone();
			speakerModel.Accessory = new AccessoryModel(Accessory);
		}

		public void Refresh()
		{
			// The Type setter returns early when Type is already None, so Polarity and Orientation
			// are set explicitly below instead of relying on the setter's reset.
			Type = BoxTypes.None;
			// The chained assignment runs right to left: AngDeg, then DelDisp, Del and Att all
			// become 0, and only the properties among them that were nonzero raise notifications.
			Att = Del = this.DelDisp = this.AngDeg = (float)0.0;
			this.Polarity = this.Orientation = true;
			this.AngPin = 0;
			Accessory.Refresh();
		}
	}
}
