/*
 * Defines the two DriveRack node types and the node manager they share. Each ProductDefinitionNode
 * attribute ties a node class to a current and an older class ID and class name, and
 * DriveRack4800ClassNames lets callers test a name against those four strings. UberRackNodeManager
 * reads the node's virtual devices by index: device 1 holds the input, output, crossover and
 * mod-delay objects, and device 2 holds the preset-recall, preset-lock and mods objects. The
 * ChannelTable and PossibleVenueActions getters rebuild their collections from those objects on
 * every read, while recalls and venue-table requests go out through the node's messaging object.
 * Setting SoftwareVersion decides whether the node blocks user access, then signals that the
 * version has been set.
 */
using System;
using System.Windows.Forms;
using VALVAVEL.telvero.Common;
using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Foundation.Interfaces;
using System.Xml;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// This defines the class names used by the DriveRack 4800 series.
	/// </summary>
	internal class DriveRack4800ClassNames
	{
		/// <summary>
		/// The older names use a space before the model number and the current names use an
		/// underscore, so both spellings of a stored class name resolve to the same node type.
		/// </summary>
		public const string DriveRack4800Old = "telvero DriveRack 4800";
		public const string DriveRack4820Old = "telvero DriveRack 4820";
		public const string DriveRack4800 = "telvero DriveRack_4800";
		public const string DriveRack4820 = "telvero DriveRack_4820";
		/// <summary>
		/// Exact, case-sensitive string equality against the four constants: "telvero
		/// DriveRack_4820" matches, but "telvero driverack_4820" does not, and null matches none of
		/// them and returns false.
		/// </summary>
		public static bool Contains(string name)
		{
			if ((name == DriveRack4800Old) || (name == DriveRack4820Old) ||
				(name == DriveRack4800) || (name == DriveRack4820))
				return true;
			else
				return false;
		}
	}

	/// <summary>
	/// The ID array and name array each list the current entry first and the older one second, so
	/// both the old and new class ID map to this one node type; the remaining arrays supply the
	/// display name and image resource paths, with an empty entry for the vd page image.
	/// </summary>
	[TELTANEX.VALRIBEX.Storage.ProductDefinitionNode(
		new ushort[] { (UInt16)VALVAVEL.telvero.Common.ClassID.UberRack4800, 
			(UInt16)VALVAVEL.telvero.Common.ClassID.UberRack4800Old },
		new string[] { DriveRack4800ClassNames.DriveRack4800,
			DriveRack4800ClassNames.DriveRack4800Old },
		"telvero",
		new string[] { "DriveRack 4800" },
		new string[] { "Images.4800 toolbox-icon.png" },	//toolbox
		new string[] { "Images.4800_System-icon.png" },		//system page
		new string[] { "" },		//vd page
		new string[] { "VALVAVEL.telvero.UberRack.Images.telvero DriveRack Series.png" }	//vd thumbnail
		)]
	public class DriveRack4800Node : UberRackNode
	{
		// The three constructors pass straight to UberRackNode: one builds a node from its address
		// and online state, one restores it from XML through the reader, and one copies an
		// existing node.
		public DriveRack4800Node(ushort address, bool online, IQMessaging messaging, bool startup)
			: base(address, online, messaging, startup) {}
		public DriveRack4800Node(ushort address, bool online, IQMessaging msg, XmlTextReader r)
			: base(address, online, msg, r) {}
		public DriveRack4800Node( UberRackNode node ) 
			: base(node) {}
	}

	/// <summary>
	/// Same layout as the 4800 attribute, using the 4820 class IDs, names and toolbox and system
	/// images but the same series thumbnail.
	/// </summary>
	[TELTANEX.VALRIBEX.Storage.ProductDefinitionNode(
		new ushort[] { (UInt16)VALVAVEL.telvero.Common.ClassID.UberRack4820, 
			(UInt16)VALVAVEL.telvero.Common.ClassID.UberRack4820Old },
		new string[] { DriveRack4800ClassNames.DriveRack4820,
			DriveRack4800ClassNames.DriveRack4820Old },
		"telvero",
		new string[] { "DriveRack 4820" },
		new string[] { "Images.4820 toolbox-icon.png" },		//toolbox
		new string[] { "Images.4820_System-icon.png" },			//system page
		new string[] { "" },			//vd page
		new string[] { "VALVAVEL.telvero.UberRack.Images.telvero DriveRack Series.png" } //vd thumbnail
		)]
	public class DriveRack4820Node : UberRackNode
	{
		// These constructors forward to UberRackNode exactly as the 4800 ones do.
		public DriveRack4820Node(ushort address, bool online, IQMessaging messaging, bool startup)
			: base(address, online, messaging, startup) {}
		public DriveRack4820Node(ushort address, bool online, IQMessaging msg, XmlTextReader r)
			: base(address, online, msg, r) {}
		public DriveRack4820Node( UberRackNode node ) 
			: base(node) {}
	}

	/// <summary>
	/// This class supports the functionality common to the DriveRack 4800 and 4820.
	/// </summary>
	public class UberRackNodeManager : NodeManager
	{
		//*******************************************************************
		//******* Variables, public, private and protected
		//*******************************************************************
		private ChannelCollection _ChannelTable = new ChannelCollection();
		/// <summary>
		/// Rebuilt from the preset list each time PossibleVenueActions is read, so anything put in
		/// through its setter lasts only until the next read.
		/// </summary>
		private ActionCollection _PossibleVenueActions = new ActionCollection();
		/// <summary>
		/// Filled only by ReceiveGetVenueTableInfo; it holds whatever the device last reported and
		/// stays empty until a reply arrives.
		/// </summary>
		private VenueTable _VenueTable = new VenueTable();
		private Version FIRST_PRESET_LOCKING_VERSION = new Version(1, 1, 3, 1); // Preset locking / mod delay added in v1.1.3

		// Object class IDs in virtual device 1
		private const int INPUT_CHANNEL_CLASSID = 2;
		/// <summary>
		/// The class IDs in this group and the next are looked up through FindObject and
		/// FindPrevObject, so the same number, such as 2 or 7, means a different object in device 1
		/// than in device 2.
		/// </summary>
		private const int INPUT_MOD_DELAY_CLASSID = 7;
		private const int XOVER_CLASSID = 10;
		private const int OUTPUT_MOD_DELAY_CLASSID = 13;
		private const int OUTPUT_CHANNEL_CLASSID = 14;
		/// <summary>
		/// An input channel object reporting this class ID keeps its name at state variable 12
		/// instead of 1.
		/// </summary>
		private const int ALT_INPUT_CHANNEL_CLASSID = 119;

		// Object class IDs in virtual device 2
		private const int PRESET_RECALL_CLASSID = 2;
		private const int PRESET_LOCK_CLASSID = 5;
		private const int MODS_CLASSID = 7;

		/// <summary>
		/// UpdatePossibleVenueActions builds nothing unless the node holds at least this many
		/// presets.
		/// </summary>
		private const int PRESET_TABLE_SIZE = 50;
		/// <summary>
		/// Each crossover band takes seven state variables, so the name variable for band b sits at
		/// 4 + 7*b; band 2, for example, gives index 18.
		/// </summary>
		private const int XOVER_SV_PER_BAND = 7;

		/// <summary>
		/// A null venue element key goes to the base; the constructor then fills in defaults for
		/// hop count, user names, passwords, address mode and per-user function permissions.
		/// </summary>
		public UberRackNodeManager(System.UInt16 classID, Node node) : base(classID, node, (IVenueElementKey)null)
		{
			this.HopCount = (byte)8;

			// Default User Names
			this.UserNameA = "System Tech";
			this.UserNameB = "FOH Engineer";
			this.UserNameC = "Monitor Engineer";
			this.UserNameD = "Guest Engineer";

			// Default Passwords
			UberRackMD5 md5 = new UberRackMD5();
			// Init followed straight by Finish, with no data fed in between, yields one digest
			// that becomes the admin password and all four user passwords.
			md5.Init();
			byte[] default_password = md5.Finish();
			// Each password gets its own Clone of the digest, so later changing one password's
			// array in place cannot alter the others.
			this.AdminPassword = (byte[])default_password.Clone();
			this.UserPasswordA = (byte[])default_password.Clone();
			this.UserPasswordB = (byte[])default_password.Clone();
			this.UserPasswordC = (byte[])default_password.Clone();
			this.UserPasswordD = (byte[])default_password.Clone();

			// Default Address Mode
			AddressMode = (byte)1;

			// Default DevFuncPerms
			this.DevFuncPermsA = (UInt32)0x37;
			// Users B and C start with the same permissions mask, user A with a different one, and
			// user D with none set.
			this.DevFuncPermsB = (UInt32)0x06;
			this.DevFuncPermsC = (UInt32)0x06;
			this.DevFuncPermsD = (UInt32)0x00;
		}

		/// <summary>
		/// The base copy constructor runs first, then Assign, which here only forwards to the base
		/// Assign.
		/// </summary>
		public UberRackNodeManager(UberRackNodeManager vd) : base((NodeManager)vd)
		{
			this.Assign(vd);
		}

		public override void Assign(VirtualDevice v)
		{
			base.Assign (v);
		}

		/// <summary>
		/// Every read calls UpdateChannelTable, which clears _ChannelTable and refills it from the
		/// device objects, so a table put in through the setter is emptied and rebuilt on the next
		/// read.
		/// </summary>
		public override ChannelCollection ChannelTable
		{
			get 
			{
				UpdateChannelTable();
				return _ChannelTable;
			}
			set 
			{
				_ChannelTable = value;
			}
		}

		/// <summary>
		/// This rebuilds the Channel Table from the input and output channel objects of the device.
		/// </summary>
		private void UpdateChannelTable()
		{
			// Casting straight from the indexer means the node must already hold virtual devices 1
			// and 2 of this type, and each lookup below must find its object, or the rebuild
			// throws partway after the table has been cleared.
			UberRackVirtualDevice vd1 = (UberRackVirtualDevice)base.Node.VirtualDevices[(Byte)1];
			UberRackVirtualDevice vd2 = (UberRackVirtualDevice)base.Node.VirtualDevices[(Byte)2];
			// The preset-lock object's state variables 0 to 3 are the lock flags for inputs 1 to
			// 4, and 4 to 11 are those for outputs 1 to 8.
			UberRackObject obj = vd2.FindObject(PRESET_LOCK_CLASSID, 0);
			UberRackObject obj_for_mods = vd2.FindObject(MODS_CLASSID, 0);
			_ChannelTable.Clear();
			// ChannelIn_Address avail
			_ChannelTable.Add(new Channel(vd1.FindObject(INPUT_CHANNEL_CLASSID, 0).Name, 1, eChannelType.ChannelType_Send));		//Ch. 1
			_ChannelTable.Add(new Channel(vd1.FindObject(INPUT_CHANNEL_CLASSID, 1).Name, 2, eChannelType.ChannelType_Send));		//Ch. 2
			_ChannelTable.Add(new Channel(vd1.FindObject(INPUT_CHANNEL_CLASSID, 2).Name, 3, eChannelType.ChannelType_Send));		//Ch. 3
			_ChannelTable.Add(new Channel(vd1.FindObject(INPUT_CHANNEL_CLASSID, 3).Name, 4, eChannelType.ChannelType_Send));		//Ch. 4
			// ChannelOut_Address avail
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 0).Name, 1, eChannelType.ChannelType_Receive));		//Out Ch. 1
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 1).Name, 2, eChannelType.ChannelType_Receive));		//Out Ch. 2
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 2).Name, 3, eChannelType.ChannelType_Receive));		//Out Ch. 3
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 3).Name, 4, eChannelType.ChannelType_Receive));		//Out Ch. 4
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 4).Name, 5, eChannelType.ChannelType_Receive));		//Out Ch. 5
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 5).Name, 6, eChannelType.ChannelType_Receive));		//Out Ch. 6
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 6).Name, 7, eChannelType.ChannelType_Receive));		//Out Ch. 7
			_ChannelTable.Add(new Channel(vd1.FindObject(OUTPUT_CHANNEL_CLASSID, 7).Name, 8, eChannelType.ChannelType_Receive));		//Out Ch. 8

			UberRackObject obj_for_links;
			XOverUberRackObject xobj;
			StateVariable sv;

			// Each input block sets three entries on its Send channel: the lock flag with Input
			// link mode, then the name and the mod delay with Output link mode.
			sv = obj.StateVariables[(UInt16)0];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			obj_for_links = vd1.FindObject(INPUT_CHANNEL_CLASSID, 0);
			// The object's reported ClassID is checked here because an object found under
			// INPUT_CHANNEL_CLASSID may report the alternate class, whose name sits at another
			// index.
			if (obj_for_links.ClassID == ALT_INPUT_CHANNEL_CLASSID)
				sv = obj_for_links.StateVariables[(UInt16)12];
			else
				sv = obj_for_links.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			// The mod-delay lookup for input n passes n, running 1 to 4, to FindPrevObject, while
			// the channel objects above use FindObject with the indexes 0 to 3.
			sv = vd1.FindPrevObject(INPUT_MOD_DELAY_CLASSID, 1).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			obj_for_links = vd1.FindObject(INPUT_CHANNEL_CLASSID, 1);
			if (obj_for_links.ClassID == ALT_INPUT_CHANNEL_CLASSID)
				sv = obj_for_links.StateVariables[(UInt16)12];
			else				
				sv = obj_for_links.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(INPUT_MOD_DELAY_CLASSID, 2).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)2];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			obj_for_links = vd1.FindObject(INPUT_CHANNEL_CLASSID, 2);
			if (obj_for_links.ClassID == ALT_INPUT_CHANNEL_CLASSID)
				sv = obj_for_links.StateVariables[(UInt16)12];
			else				
				sv = obj_for_links.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(INPUT_MOD_DELAY_CLASSID, 3).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)3];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			obj_for_links = vd1.FindObject(INPUT_CHANNEL_CLASSID, 3);
			if (obj_for_links.ClassID == ALT_INPUT_CHANNEL_CLASSID)
				sv = obj_for_links.StateVariables[(UInt16)12];
			else				
				sv = obj_for_links.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(INPUT_MOD_DELAY_CLASSID, 4).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Send, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			// Each output block sets four entries on its Receive channel: the lock flag and the
			// mods value with Input link mode, then the crossover band name and the mod delay with
			// Output link mode.
			sv = obj.StateVariables[(UInt16)4];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			// The mods object's state variables 0 to 7 line up with outputs 1 to 8.
			sv = obj_for_mods.StateVariables[(UInt16)0];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			// Output n takes its name from crossover object n, through FindPrevObject, using the
			// band that GetBand(n - 1) returns. If output 1's band is 0, the index is 4 + 7*0 = 4.
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 1);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(0))];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 1).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(1, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)5];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 2);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(1))];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 2).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(2, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)6];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)2];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 3);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(2))];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 3).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(3, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)7];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)3];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 4);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(3))];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 4).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(4, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)8];
			_ChannelTable.SetChannelSV(5, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)4];
			_ChannelTable.SetChannelSV(5, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 5);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(4))];
			_ChannelTable.SetChannelSV(5, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 5).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(5, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)9];
			_ChannelTable.SetChannelSV(6, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)5];
			_ChannelTable.SetChannelSV(6, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 6);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(5))];
			_ChannelTable.SetChannelSV(6, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 6).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(6, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)10];
			_ChannelTable.SetChannelSV(7, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)6];
			_ChannelTable.SetChannelSV(7, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 7);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(6))];
			_ChannelTable.SetChannelSV(7, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 7).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(7, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));

			sv = obj.StateVariables[(UInt16)11];
			_ChannelTable.SetChannelSV(8, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVLocked, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			sv = obj_for_mods.StateVariables[(UInt16)7];
			_ChannelTable.SetChannelSV(8, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVMoney, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Input));
			xobj = (XOverUberRackObject)vd1.FindPrevObject(XOVER_CLASSID, 8);
			sv = xobj.StateVariables[(UInt16)(4+XOVER_SV_PER_BAND*xobj.GetBand(7))];
			_ChannelTable.SetChannelSV(8, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVName, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
			sv = vd1.FindPrevObject(OUTPUT_MOD_DELAY_CLASSID, 8).StateVariables[(UInt16)1];
			_ChannelTable.SetChannelSV(8, eChannelType.ChannelType_Receive, eChannelSvType.ChannelSvType_SVModDelay, new ChannelSV(sv.Name, sv, eLinkMode.LinkMode_Output));
		}

		/// <summary>
		/// Every read rebuilds the list from the preset table by calling
		/// UpdatePossibleVenueActions; if that returns early, the collection keeps whatever it held
		/// before.
		/// </summary>
		public virtual ActionCollection PossibleVenueActions
		{
			get
			{
				UpdatePossibleVenueActions();
				return _PossibleVenueActions;
			}
			set
			{
				_PossibleVenueActions = value;
			}
		}

		/// <summary>The venue recalls the device last reported (SendGetVenuTable asks for them).</summary>
		public VenueTable VenueTable
		{
			get { return _VenueTable; }
		}

		/// <summary>
		/// Asks the device for its venue table; its answer replaces VenueTable, each mapping
		/// recalling its preset in module 1. False when the node is not online.
		/// </summary>
		public bool SendGetVenuTable()
		{
			// A null messaging object means the node has no link to send through, so the request
			// is not sent and the method returns false.
			IQMessaging messaging = Messaging;
			if (messaging == null) return false;
			// Removing the handler before adding it keeps exactly one subscription from this
			// manager, so calling this method again does not make one reply load the table twice.
			messaging.ReceiveGetVenueTableInfo -= ReceiveGetVenueTableInfo;
			messaging.ReceiveGetVenueTableInfo += ReceiveGetVenueTableInfo;
			return messaging.SendFrame(IQMessaging.CreateFrame(METHODS.IQMSG_GETVENUETABLE, IQAddress, messaging.MyAddress, 0), null);
		}

		private void ReceiveGetVenueTableInfo(VenueMapping[] Mappings, bool LocalRecallDataTypeIsString, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
		{
			// Replies from any other node's address are ignored, so only this device's answer
			// replaces the table.
			if (Src.node == base.Node.Address)
				_VenueTable.Load(Mappings, (Byte)1, eAction.Action_RecallAbsPresetNum);
		}

		/// <summary>
		/// This just mirrors the PresetList table, between the min and max indexes defined in the Preset Recall State Variables.
		/// </summary>
		private void UpdatePossibleVenueActions()
		{
			// Each check here returns before the Clear, so a missing device 2, a missing recall
			// object, missing min or max variables, or a short preset list all leave the last
			// built list in place.
			UberRackVirtualDevice vd2 = (UberRackVirtualDevice)base.Node.VirtualDevices[(Byte)2];
			if (vd2 == null)
				return;
			UberRackObject obj = vd2.FindObject(PRESET_RECALL_CLASSID, 1);
			if (obj == null)
				return;
			PresetSV svMin = (PresetSV)obj.StateVariables[(UInt16)0];	// 0 == SettingMin
			PresetSV svMax = (PresetSV)obj.StateVariables[(UInt16)1];	// 1 == SettingMax
			if ((svMin == null) || (svMax == null) || (((UberRackNode)base.Node).Presets.Count < PRESET_TABLE_SIZE))  // The user might have switched to a different recall preset object that doesn't have a table
				return;
			_PossibleVenueActions.Clear();
			// Both bounds are inclusive. With a minimum of 0 and a maximum of 2, presets 0, 1 and
			// 2 become actions numbered 1, 2 and 3, each naming its preset and pointing at module
			// 1.
			for (int i = Convert.ToInt32(svMin.Value); i <= Convert.ToInt32(svMax.Value); i++)
			{
				_PossibleVenueActions.Add(new TELTANEX.VALRIBEX.Storage.Action(((UberRackNode)base.Node).Presets[i].Name, (UInt16) (i+1), (Byte)1, eAction.Action_RecallAbsPresetNum)); // Module is always 1
			}
		}

		/// <summary>
		/// This returns the Access Control form for an object.
		/// </summary>
		/// <returns></returns>
		public override Form GetAccessControlDeviceFunctionForm()
		{
			// The form is built around the owning node cast to UberRackNode, not around this
			// manager.
			return new ACObjectForm((UberRackNode)base.Node);
		}

		public override bool SendRecall(byte action, UInt16 RecallNum, Byte VdIndex)
		{
			// While the node is offline, only an absolute preset recall aimed at module 1 is
			// handled here, by loading the preset locally; every other offline request returns
			// false without sending anything.
			if (!base.Node.Online) //added for offline recall
			{
				if(action != (byte)eAction.Action_RecallAbsPresetNum || VdIndex != (byte)1)				
					return false;

				// Recall numbers are one higher than preset indexes, the same offset
				// UpdatePossibleVenueActions adds, so recall number 1 loads preset 0.
				int nAbsPresetNum = RecallNum - 1;
				PresetSV minPresetSV = (PresetSV)((UberRackVirtualDevice)base.Node.VirtualDevices[(byte)2]).FindObject(PRESET_RECALL_CLASSID, 1).StateVariables[(UInt16)PresetRecallVarNums.VALUEMIN];
				PresetSV maxPresetSV = (PresetSV)((UberRackVirtualDevice)base.Node.VirtualDevices[(byte)2]).FindObject(PRESET_RECALL_CLASSID, 1).StateVariables[(UInt16)PresetRecallVarNums.VALUEMAX];

				// The index must lie within the recall object's minimum and maximum unit values,
				// both inclusive; with bounds 0 and 49, recall number 50 loads preset 49 and
				// recall number 51 returns false.
				if(nAbsPresetNum < (int)minPresetSV.UnitValue || nAbsPresetNum > (int)maxPresetSV.UnitValue)
					return false;

				((UberRackNode)base.Node).LoadPreset(nAbsPresetNum);
				return true;
			}

			// When the node is online, the request goes to the base implementation unchanged.
			return base.SendRecall(action, RecallNum, VdIndex);
		}

		public override byte[] ConfigState
		{
			get
			{
				// Reads come from the node's local configuration state, while writes go to the
				// base property, so the value just set is not necessarily what the getter returns.
				return ((UberRackNode)base.Node).LocalConfigState;
			}
			set
			{
				base.ConfigState = value;
			}
		}

		public override string SoftwareVersion
		{ 
			get
			{
				return base.SoftwareVersion;
			}
			set	//Custom logic added because of the addition of the preset locking / mod delay functionality in software version 1.1.3
			{
				base.SoftwareVersion = value;
				// The string must have exactly four dot-separated parts, each read as hexadecimal;
				// any other shape stores the version but leaves PreventUserAccess unchanged.
				string[] splitVersion = value.Split(new Char[]{'.'});
				if(splitVersion.Length == 4)
				{
					int MAJOR = Convert.ToInt32(splitVersion[0], 16);
					int MINOR = Convert.ToInt32(splitVersion[1], 16);
					int RELEASE = Convert.ToInt32(splitVersion[2], 16);
					int BETA = Convert.ToInt32(splitVersion[3], 16);
					Version node_version = new Version(MAJOR, MINOR, RELEASE, BETA);
					((UberRackNode)(base.Node)).PreventUserAccess = (node_version < FIRST_PRESET_LOCKING_VERSION);
				}
				((UberRackNode)(base.Node)).SoftwareVersionSet.Set();
			}
		}
	}
}
