namespace VALVAVEL.telvero.UberRack.Wizards
{
	/// <summary>A zone-controller type offered at an address: its name ("ZC-1") and module class.</summary>
	public class ZCTypeComboItem
	{
		public string name;
		public UberRackTables.eObjTypes type;

		public ZCTypeComboItem(string name, UberRackTables.eObjTypes type)
		{
			this.name = name;
			this.type = type;
		}

		public override string ToString() { return name; }
	}

	/// <summary>The type chosen at one address row; its name is the address's label, as the routing combos show it.</summary>
	public class ZCComboItem
	{
		public ZCTypeComboItem item;
		public UberRackTables.eObjTypes type;
		public string name;
		public byte row;

		public ZCComboItem(ZCTypeComboItem item, byte row)
		{
			this.item = item;
			this.type = item.type;
			this.name = item.name;
			this.row = row;
		}

		public override string ToString() { return name; }
	}

	/// <summary>A source a button selects: -1 does nothing, 0 is none, 1 to 4 the input mixers.</summary>
	public class SourceComboItem
	{
		public string Name;
		public int Row;

		public SourceComboItem(string name, int row) { Name = name; Row = row; }

		public override string ToString() { return Name; }
	}

	/// <summary>A preset a button recalls: -1 does nothing, else the preset's index.</summary>
	public class PresetComboItem
	{
		public string Name;
		public int Index;

		public PresetComboItem(string name, int index) { Name = name; Index = index; }

		public override string ToString() { return Name; }
	}
}
