/*
 * Models one plane of a venue as a segment between two points, with a width, color, plane type and
 * visibility flags, and raises PropertyChanged for bindings. Setters raise only on a real change,
 * and changes inside either point are re-raised under P1F or P2F. Geometry helpers measure the
 * segment, and CenterPtF moves it as a whole. CopyInto and the index accessors move values in and
 * out.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using LACUtilities;

namespace LACModel
{
	public class VenuePlaneModel : INotifyPropertyChanged
	{
		private float _Width;
		private Color _Color;
		private PlaneTypeEnum _PlaneType;

		public float Width
		{
			get { return _Width; }
			set
			{
				// Exact float comparison: assigning the current value raises nothing, and every
				// setter here follows the same check.
				if (_Width == value) return;

				_Width = value;

				OnPropertyChanged("Width");
			}
		}

		public Color Color
		{
			get { return _Color; }
			set
			{
				if (_Color == value) return;

				_Color = value;

				OnPropertyChanged("Color");
			}
		}

		public PlaneTypeEnum PlaneType
		{
			get { return _PlaneType; }
			set
			{
				if (_PlaneType == value) return;

				_PlaneType = value;

				// The three flags read PlaneType, so they change with it and are raised too;
				// PlaneType itself is raised last.
				OnPropertyChanged("IsArchitectural");
				OnPropertyChanged("IsVirtual");
				OnPropertyChanged("IsListening");
				OnPropertyChanged("PlaneType");
			}
		}

		public bool IsArchitectural { get { return PlaneType == PlaneTypeEnum.Architectural; } }
		public bool IsVirtual { get { return PlaneType == PlaneTypeEnum.Virtual; } }
		/// <summary>
		/// Floor is an alias of Listening and Roof an alias of Architectural, so these flags treat
		/// each alias the same as its member.
		/// </summary>
		public bool IsListening { get { return PlaneType == PlaneTypeEnum.Listening; } }
		
		public bool IsStandingHt 
		{
			get { return _IsStandingHt; }
			set
			{
				if (_IsStandingHt == value) return;

				_IsStandingHt = value;

				OnPropertyChanged("IsStandingHt");
			}
		}

		public PointFModel P1F { get; } = new PointFModel();
		public PointFModel P2F { get; } = new PointFModel();
		private bool _IsStandingHt = true;
		/// <summary>
		/// Fetched from ColorUtility for each new instance. This field initializer runs before the
		/// constructor copies the value into Color.
		/// </summary>
		Color DefaultColor = ColorUtility.Instance.GetColor("VenuePlaneDefaultColor");
				
		public VenuePlaneModel()
		{
			// PropertyChanged has no handlers yet at this point, so these assignments reach no
			// outside listener.
			Color = DefaultColor;
			Width = 10;
			// Whatever a point raises reaches listeners as a change of P1F or P2F, without the
			// name of the coordinate.
			P1F.PropertyChanged += (o, e) => OnPropertyChanged("P1F");
			P2F.PropertyChanged += (o, e) => OnPropertyChanged("P2F");
		}

		public float Dx()
		{
			return P2F.X - P1F.X;
		}

		public float Dy()
		{
			return P2F.Y - P1F.Y;
		}

		public float Length()
		{
			float dx = Dx();
			float dy = Dy();

			// For example, P1 (0, 0) and P2 (3, 4) give 5.
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		public float LengthX()
		{
			// Gives the same result as Dx.
			return P2F.X - P1F.X;
		}

		public System.Drawing.PointF CenterPtF
		{	// Update both points when the center point changes.
			get
			{
				// Midpoint of the two ends: P1 (0, 0) and P2 (4, 2) give (2, 1).
				return new System.Drawing.PointF((P2F.X - P1F.X) / 2 + P1F.X, (P2F.Y - P1F.Y) / 2 + P1F.Y);
			}
			set
			{
				if (CenterPtF == value) return;

				// Keeps the offset between the ends and moves both of them. Setting (10, 10) on
				// that segment makes P1 (8, 9) and P2 (12, 11).
				float lx = P2F.X - P1F.X;
				float ly = P2F.Y - P1F.Y;

				P1F.X = value.X - lx / 2;
				P1F.Y = value.Y - ly / 2;
				P2F.X = P1F.X + lx;
				P2F.Y = P1F.Y + ly;

				OnPropertyChanged("CenterPtF");
			}
		}				

		public double Angle()
		{
			// Radians from -π to π, measured from P1 toward P2.
			return Math.Atan2(P2F.Y - P1F.Y, P2F.X - P1F.X);
		}

		public double Slope()
		{
			// Float division: a vertical segment gives an infinity, and a zero-length one gives
			// NaN, rather than an exception.
			return (P2F.Y - P1F.Y) / (P2F.X - P1F.X);
		}

		/// <summary>
		/// False only when all four coordinates are 0, as after Zero(), so a plane with both points
		/// at the origin counts as unused.
		/// </summary>
		public bool IsUsed { get { return P1F.X != 0 || P2F.X != 0 || P1F.Y != 0 || P2F.Y != 0; } }

		private bool _IsHidden = false;
		public bool IsHidden { get { return _IsHidden; }
			set
			{
				if (_IsHidden == value) return;

				_IsHidden = value;

				OnPropertyChanged("IsHidden");
			}
		}

		public void Zero()
		{
			P1F.X = P1F.Y = P2F.X = P2F.Y = 0f;
		}
					   
		/// <summary>
		/// Indexes 0 to 3 are P1 X, P1 Y, P2 X and P2 Y, and 4 is Width. Any other index reads 0,
		/// and SetCoordValFloor ignores it.
		/// </summary>
		public float CoordValFloor(int index)
		{
			switch (index)
			{
				case  0: return P1F.X;
				case  1: return P1F.Y;
				case  2: return P2F.X;
				case  3: return P2F.Y;
				case  4: return Width;
			}

			return 0;
		}

		public void SetCoordValFloor(int index, float val)
		{
			switch (index)
			{
				case 0: P1F.X = val; break;
				case 1: P1F.Y = val; break;
				case 2: P2F.X = val; break;
				case 3: P2F.Y = val; break;
				case 4: Width = val; break;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Allows to raise PropertyChanged from further down the object chain.
		/// </summary>
		public virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Writes through the target's setters and point Set calls, so the target raises its own
		/// change events. The target's listeners stay as they were.
		/// </summary>
		public void CopyInto(VenuePlaneModel plane)
		{
			plane.P1F.Set(P1F.X, P1F.Y);
			plane.P2F.Set(P2F.X, P2F.Y);
			plane.Color = Color;
			plane.Width = Width;
			plane.PlaneType = PlaneType;
			plane.IsStandingHt = IsStandingHt;
			plane.IsHidden = IsHidden;
		}

		/// <summary>
		/// Sets only the two points; width, color, type and flags keep their values.
		/// </summary>
		public void InitFloor(float x1, float y1, float x2, float y2)
		{
			P1F.Set(x1, y1);
			P2F.Set(x2, y2);
		}
	}
}
