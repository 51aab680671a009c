using System;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A DriveRack virtual device: 1 is the program (the DSP modules), 2 the utility one. Its
	/// objects sit on a grid, each address holding the module's column and row in its low bytes,
	/// and the program keeps its state-variable subscriptions.
	/// </summary>
	public class UberRackVirtualDevice : VirtualDevice
	{
		/// <summary>Index of the virtual device that holds the program and its subscriptions.</summary>
		public const byte _Index = 1;

		private SubscriptionCollection _Subscriptions = new SubscriptionCollection();

		public UberRackVirtualDevice(UInt16 classID, byte index, Node node, IVenueElementKey key)
			: base(classID, index, node, key)
		{
			DefaultName = Name;
		}

		public UberRackVirtualDevice(UInt16 classID, byte index, Node node)
			: this(classID, index, node, null)
		{
		}

		/// <summary>The name the device started with; a preset stores the name only when it differs.</summary>
		public string DefaultName { get; private set; }

		public SubscriptionCollection Subscriptions
		{
			get { return _Subscriptions; }
			set { _Subscriptions = value; }
		}

		/// <summary>The module at a column and (zero-based) row of the grid, or null.</summary>
		public new UberRackObject FindObject(UInt16 column, int row)
		{
			foreach (TELTANEX.VALRIBEX.Storage.Object o in Objects.Collection)
			{
				if (UberRackObject.GetColumn(o.Address) == column && UberRackObject.GetRow(o.Address) == row)
					return o as UberRackObject;
			}
			return null;
		}

		/// <summary>The first module in a column (the node's own modules each take a column of their own), or null.</summary>
		public UberRackObject FindObject(UInt16 column)
		{
			foreach (TELTANEX.VALRIBEX.Storage.Object o in Objects.Collection)
			{
				if (UberRackObject.GetColumn(o.Address) == column)
					return o as UberRackObject;
			}
			return null;
		}

		/// <summary>As FindObject with a one-based row: the module one row before it.</summary>
		public UberRackObject FindPrevObject(UInt16 column, int row)
		{
			return FindObject(column, row - 1);
		}

		/// <summary>
		/// Takes over another program's modules: the current ones are dropped and each given module
		/// is rebuilt here with its settings, so the source may be disposed after. When send is set
		/// and the device is online, the new configuration is sent to it.
		/// </summary>
		public void ChangeConfig(ObjectCollection objects, bool send)
		{
			foreach (TELTANEX.VALRIBEX.Storage.Object o in Objects.Collection)
				o.Dispose();
			Objects.Collection.Clear();

			foreach (TELTANEX.VALRIBEX.Storage.Object src in objects.Collection)
			{
				UberRackObject obj = UberRackObject.GetInstance(src.ClassID, UberRackObject.GetColumn(src.Address), UberRackObject.GetRow(src.Address), this);
				obj.Assign(src);
				foreach (StateVariable sv in src.StateVariables.Collection)
				{
					if (obj.StateVariables.Contains(sv.ID))
						obj.StateVariables[sv.ID].Assign(sv);
				}
				Objects.Add(obj);
			}

			if (send && Node != null && Node.Online)
				SendVirtualDevice();
		}

		/// <summary>
		/// Puts a new module of the given class at a column and row in place of the one there
		/// (the configuration wizard's choices); the new module keeps the old one's name.
		/// </summary>
		public UberRackObject InsertObject(ushort classID, ushort column, byte row)
		{
			UberRackObject old = FindObject(column, row);
			UberRackObject obj = UberRackObject.GetInstance(classID, (byte)column, row, this);
			if (old != null)
			{
				obj.Name = old.Name;
				Objects.Collection.Remove(old);
				old.Dispose();
			}
			Objects.Add(obj);
			return obj;
		}

		/// <summary>Takes the module at a column and row out (the zone-controller wizard's "None").</summary>
		public void RemoveObject(ushort column, byte row)
		{
			UberRackObject old = FindObject(column, row);
			if (old == null)
				return;
			Objects.Collection.Remove(old);
			old.Dispose();
		}

		/// <summary>Links a row to the one above it: the row takes the module above, with its settings.</summary>
		public void LinkObjects(byte column, byte row)
		{
			UberRackObject above = FindObject(column, row - 1);
			if (above == null)
				return;
			UberRackObject obj = InsertObject(above.ClassID, column, row);
			foreach (StateVariable sv in above.StateVariables.Collection)
				if (obj.StateVariables.Contains(sv.ID))
					obj.StateVariables[sv.ID].Assign(sv);
		}

		/// <summary>Unlinks a row: its module stays as the link left it and is set on its own from now.</summary>
		public void UnLinkObject(byte column, byte row)
		{
		}
	}
}
