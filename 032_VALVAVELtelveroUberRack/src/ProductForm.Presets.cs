/*
 * Manages presets on the product form: store, recall and delete dialogs, a timer that lights the
 * store button when the live configuration differs from the last selected preset, a blinking sync
 * indicator, and menu items that write factory preset tables and config-state dumps to files in
 * the working directory. The store check and the config-state dump both build Preset snapshots of
 * virtual devices whose objects have been sorted with ObjectComparer, then pass them through the
 * node's GetLevelNConfigState methods. FileGenerator subclasses UberRackMD5, so those same methods
 * can return the raw bytes they feed in instead of a digest.
 */
using System;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Remoting;
using VALVAVEL.telvero.Common;
using VALVAVEL.telvero.UberRack;
using Microsoft.Win32.SafeHandles;
using VALVAVEL.telvero.Private.UberRack;
using StateVariable = TELTANEX.VALRIBEX.Storage.StateVariable;

namespace VALVAVEL.telvero.UberRack
{
	public partial class ProductForm : TELTANEX.VALRIBEX.Controls.TeltaNexProductForm
	{
		/// <summary>
		/// The timer is stopped on entry and restarted in finally, so a slow comparison cannot
		/// overlap the next tick, and ticking goes on after an exception, which the empty catch
		/// swallows.
		/// </summary>
		public void _StoreTimer_Tick(Object sender, EventArgs args)
		{
			try
			{
				_StoreTimer.Stop();
			
				// While the node is missing or busy, the comparison is skipped and the timer is
				// simply restarted.
				if (_Node != null && !_Node.Busy)
				{
					UberRackMD5 md5 = new UberRackMD5();

					byte[] state;
					// Each buffer holds four levels, copied into slots at offsets 0, 16, 32 and 48
					// (16*4 = 64 bytes); the two buffers are compared in full afterwards.
					byte[] configState = new byte[16*4];
					byte[] storedConfigState = new byte[16*4];

					// Rebuilds a virtual device from the last selected preset and sorts its
					// objects the same way as the live device below, so both sides feed their
					// objects to the hash in the same order.
					UberRackVirtualDevice recallDevice = _Node.Presets[_Node.LastSelectedPreset].CreateVirtualDevice(1, _Node);
					recallDevice.Objects.Collection.Sort(new ObjectComparer());

					Preset recallPreset = new Preset(recallDevice, true);
					UberRackVirtualDevice currentDevice = (UberRackVirtualDevice)_Node.VirtualDevices[(byte)1];
					currentDevice.Objects.Collection.Sort(new ObjectComparer());

					Preset currentPreset = new Preset(currentDevice, true);

					state = _Node.GetLevel1ConfigState(md5, recallPreset);
					System.Array.Copy(state, 0, configState, 0, state.Length);

					// Level 2 is computed here without a system preset (null), for both the
					// recalled and the current side, so the two results stay comparable.
					state = _Node.GetLevel2ConfigState(md5, recallPreset, null);
					System.Array.Copy(state, 0, configState, 16, state.Length);

					state = _Node.GetLevel3ConfigState(md5, recallPreset);
					System.Array.Copy(state, 0, configState, 32, state.Length);

					state = _Node.GetLevel4ConfigState(md5, recallPreset);
					System.Array.Copy(state, 0, configState, 48, state.Length);

					state = _Node.GetLevel1ConfigState(md5, currentPreset);
					System.Array.Copy(state, 0, storedConfigState, 0, state.Length);

					state = _Node.GetLevel2ConfigState(md5, currentPreset, null);
					System.Array.Copy(state, 0, storedConfigState, 16, state.Length);

					state = _Node.GetLevel3ConfigState(md5, currentPreset);
					System.Array.Copy(state, 0, storedConfigState, 32, state.Length);

					state = _Node.GetLevel4ConfigState(md5, currentPreset);
					System.Array.Copy(state, 0, storedConfigState, 48, state.Length);

					// Equal hashes mean nothing changed since the preset, so the button goes off.
					// Otherwise Needs_Store is fired on virtual device 0 on every tick while the
					// difference remains.
					if (UberRackNode.ArraySubsetsEqual(configState, 0, storedConfigState, 0, configState.Length))
					{
						StoreButton.State = false;
					}
					else
					{
						_Node.VirtualDevices[(byte)0].FireAppNotification(this, (uint)Notification.Needs_Store);
						StoreButton.State = true;
					}
				}
			}
			catch
			{
			}
			finally
			{
				_StoreTimer.Start();
			}
		}

		protected void _SyncBlinkTimer_Tick(Object sender, EventArgs e)
		{
			_SyncBlinkTimer.Stop();

			// Alternates between images 0 and 1 on each tick.
			_BlinkIndex = _BlinkIndex > 0 ? 0 : 1;

			// Guards against an image list holding fewer than two images; the sync control is
			// still invalidated.
			if (_BlinkIndex < BlinkImageList.Images.Count)
			{
				Sync.MinMaxArray[0].Image = BlinkImageList.Images[_BlinkIndex];
			}
			Sync.Invalidate();

			_SyncBlinkTimer.Start();
		}

		protected void GenerateFactoryPresetsMenu_Click(Object sender, EventArgs e)
		{
			int numFactoryDspPrograms = 0;
			int factoryDspProgramTableSize = 0;
			// Counts presets from the start of the list up to the first one named "Empty"; any
			// presets after that entry are left out of the tables.
			for( int i = 0 ; i < _Node.Presets.Count && _Node.Presets[i].Name != "Empty" ; i ++ )
			{
				numFactoryDspPrograms ++;
				factoryDspProgramTableSize += _Node.Presets[i].Size;
			}

			// Writes a C header and a C# fragment side by side; the C# writer starts at indent 2
			// so its declarations sit inside a class body.
			IndentedTextWriter writer = new IndentedTextWriter(new StreamWriter("facttbl.h"), "\t");
			IndentedTextWriter writer2 = new IndentedTextWriter(new StreamWriter("facttbl.cs"), "\t");
			writer.Indent = 0;
			writer2.Indent = 2;

			writer.WriteLine("#define FACTORY_DSP_PROGRAM_TABLE_SIZE\t" + factoryDspProgramTableSize);
			writer.WriteLine("#define NUM_FACTORY_DSP_PROGRAMS\t\t" + numFactoryDspPrograms);
			writer2.WriteLine("public const int NUM_FACTORY_DSP_PROGRAMS =\t" + numFactoryDspPrograms + ";");
			writer.WriteLine();
			writer2.WriteLine();
			writer.WriteLine("#ifdef _PRG_ROM_H");
			writer.WriteLine();
			writer.WriteLine("const unsigned int FACTORY_DSP_PROGRAM_INDEXES[NUM_FACTORY_DSP_PROGRAMS] =");
			writer2.WriteLine("public static int[] FACTORY_DSP_PROGRAM_INDEXES =");
			writer.WriteLine("{");
			writer2.WriteLine("{");
			writer.Indent = 1;
			writer2.Indent = 3;
			// Each index is the running sum of earlier preset sizes. For example, sizes 100, 80
			// and 120 give indexes 0, 100 and 180, and a table size of 300.
			int programIndex = 0;
			for( int i = 0 ; i < numFactoryDspPrograms ; i ++ )
			{
				writer.WriteLine(programIndex + ",");
				writer2.WriteLine(programIndex + ",");
				programIndex += _Node.Presets[i].Size;
			}
			writer.Indent = 0;
			writer2.Indent = 2;
			writer.WriteLine("};");
			writer2.WriteLine("};");
			writer.WriteLine();
			writer2.WriteLine();
			writer.WriteLine("const  unsigned char FACTORY_DSP_PROGRAMS[FACTORY_DSP_PROGRAM_TABLE_SIZE] =");
			writer2.WriteLine("public static byte[] FACTORY_DSP_PROGRAMS =");
			writer.WriteLine("{");
			writer2.WriteLine("{");
			writer.Indent = 1;
			writer2.Indent = 3;
			for( int i = 0 ; i < numFactoryDspPrograms ; i ++ )
			{
				// Every preset writes its own bytes to both outputs, in the same order as the
				// index table above, so each index points at its preset's first byte.
				_Node.Presets[i].WriteTo(writer);
				_Node.Presets[i].WriteTo(writer2);
			}
			writer.Indent = 0;
			writer2.Indent = 2;
			writer.WriteLine("};");
			writer2.WriteLine("};");
			writer.WriteLine();
			writer2.WriteLine();
			// Outside the translation unit that defines _PRG_ROM_H, the header only declares the
			// tables as extern.
			writer.WriteLine("#else");
			writer.WriteLine();
			writer.WriteLine("extern const  unsigned int FACTORY_DSP_PROGRAM_INDEXES[NUM_FACTORY_DSP_PROGRAMS];");
			writer.WriteLine("extern const  unsigned char FACTORY_DSP_PROGRAMS[FACTORY_DSP_PROGRAM_TABLE_SIZE];");
			writer.WriteLine();
			writer.WriteLine("#endif // _PRG_ROM_H");
			writer.WriteLine();
			
			writer.Flush();
			writer.Close();
			writer2.Flush();
			writer2.Close();
		}

		protected void GenerateConfigStateFileMenu_Click(Object sender, EventArgs e)
		{
			// Each level is written twice: first as its UberRackMD5 result in hex on one line,
			// then as the raw bytes collected through FileGenerator.
			UberRackMD5 md5   = new UberRackMD5();

			byte[] state;
			FileGenerator fileGen = new FileGenerator();
			byte[] factData = null;

			UberRackVirtualDevice currentDevice = (UberRackVirtualDevice)_Node.VirtualDevices[(byte)1];
			currentDevice.Objects.Collection.Sort(new ObjectComparer());
			UberRackVirtualDevice systemDevice = (UberRackVirtualDevice)_Node.VirtualDevices[(byte)2];
			systemDevice.Objects.Collection.Sort(new ObjectComparer());
	
			Preset currentPreset = new Preset(currentDevice, true);
			// The system preset is built from virtual device 2 without the second true argument
			// that the current preset uses.
			Preset systemPreset = new Preset(systemDevice);

			StreamWriter writer = new StreamWriter("ConfigState.txt");

			state = _Node.GetLevel1ConfigState(md5, currentPreset);
			writer.WriteLine("Config State:");
			writer.WriteLine("Level 1 (VD 1 SV Values)");
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			state = _Node.GetLevel2ConfigState(md5, currentPreset, systemPreset);
			writer.WriteLine("Level 2 (All SV Subscriptions, VD 1 SV Attributes, and VD 1 Object Attributes)");
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			state = _Node.GetLevel3ConfigState(md5, currentPreset);
			writer.WriteLine("Level 3 (VD 1 Object Config)");
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			state = _Node.GetLevel4ConfigState(md5, currentPreset);
			
			writer.WriteLine("Level 4 (VD 1 I/O Routing)");
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			state = _Node.GetLevel5ConfigState(md5, systemPreset);
			writer.WriteLine("Level 5 (VD 2 SV Values, SV Attributes, Object Attributes, and Object Config)");
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			state = _Node.GetLevel6ConfigState(md5);
			writer.WriteLine("Level 6 (Node Manager Attributes and Venue Table)", writer, factData);
			writer.Write("    ");
			for (int i = 0; i < state.Length; i++)
			{
				writer.Write(String.Format("{0:X2}", state[i]));
			}
			writer.WriteLine();

			// Ten preset banks of five presets each. For example, i = 0 gives "Level 7 (Presets
			// 1-5)" and i = 9 gives "Level 16 (Presets 46-50)".
			for (int i = 0; i < 10; i++)
			{
				state = _Node.GetPresetBankConfigState(md5, i);
				writer.WriteLine("Level " + (7 + i) + " (Presets " + ((i * 5) + 1) + "-" + ((i + 1) * 5) + ")");
				writer.Write("    ");
				for (int j = 0; j < state.Length; j++)
				{
					writer.Write(String.Format("{0:X2}", state[j]));
				}
				writer.WriteLine();
			}
			writer.WriteLine();

			// A new FileGenerator is not made per level; the level methods are passed the same
			// instance each time and its Finish returns what was gathered since the last Init.
			factData = _Node.GetLevel1ConfigState(fileGen, currentPreset);
			WriteConfigState("Level 1 (VD 1 SV Values)", writer, factData);

			factData = _Node.GetLevel2ConfigState(fileGen, currentPreset, systemPreset);
			WriteConfigState("Level 2 (All SV Subscriptions, VD 1 SV Attributes, and VD 1 Object Attributes)", writer, factData);

			factData = _Node.GetLevel3ConfigState(fileGen, currentPreset);
			WriteConfigState("Level 3 (VD 1 Object Config)", writer, factData);

			factData = _Node.GetLevel4ConfigState(fileGen, currentPreset);
			WriteConfigState("Level 4 (VD 1 I/O Routing)", writer, factData);

			factData = _Node.GetLevel5ConfigState(fileGen, systemPreset);
			WriteConfigState("Level 5 (VD 2 SV Values, SV Attributes, Object Attributes, and Object Config)", writer, factData);

			factData = _Node.GetLevel6ConfigState(fileGen);
			WriteConfigState("Level 6 (Node Manager Attributes and Venue Table)", writer, factData);

			for (int i = 0; i < 10; i++)
			{
				factData = _Node.GetPresetBankConfigState(fileGen, i);
				WriteConfigState("Level " + (7 + i) + " (Presets " + ((i * 5) + 1) + "-" + ((i + 1) * 5) + ")", writer, factData);
			}

			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Writes one byte per line in 0xNN form, followed by two blank lines to separate levels.
		/// </summary>
		private void WriteConfigState(string name, StreamWriter writer, byte[] input)
		{
			writer.WriteLine(name);
			for (int i = 0; i < input.Length; i++)
			{
				writer.WriteLine(String.Format("0x{0:X2}", input[i]));
			}
			writer.WriteLine("");
			writer.WriteLine("");
		}

		protected void StoreButton_Click(Object sender, EventArgs e)
		{
			// Both values come from object (2, 1) on virtual device 2, state variables 0 and 1,
			// and are read through PresetSV to seed the dialog.
			StateVariable b  = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)0];
			StateVariable cr = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)1]; // current recall/learn store/smart label number
			
			StoreDialog SaveDlg = new StoreDialog(_Node.LastSelectedPreset, _Node.Presets, Convert.ToInt32(((PresetSV)b).Value), Convert.ToInt32(((PresetSV)cr).Value), _Node.VirtualDevices[(byte)1].Name);
			SaveDlg.ShowDialog();
			if (SaveDlg.DialogResult == DialogResult.OK)
			{
				_Node.VirtualDevices[(byte)1].Name = SaveDlg.PresetName;
				_Node.VirtualDevices[(byte)1].FireChangeNotification(this, (uint)Notification.Storage_Name_Value_Changed);

				if (_Node.Online && _Node.Messaging != null)
				{
					// The dialog's preset number is zero-based, while the store message is sent
					// with number + 1.
					_Node.Messaging.SendStore(4, (ushort)(SaveDlg.PresetNumber + 1), _Node.IQAddress, _Node.Messaging.MyAddress, 0);
				}
				// The slot is replaced with a fresh snapshot of virtual device 1, and the list is
				// then re-sorted before LastSelectedPreset is set to the dialog's number.
				_Node.Presets.RemoveAt(SaveDlg.PresetNumber);
				_Node.Presets.Insert(SaveDlg.PresetNumber, new Preset(((UberRackVirtualDevice)_Node.VirtualDevices[(byte)1])));
				_Node.Presets.Sort();
				_Node.LastSelectedPreset = SaveDlg.PresetNumber;
			}
			// The button state is set whether the dialog was confirmed or cancelled.
			StoreButton.State = true;
			SaveDlg.Dispose();
		}

		protected void LoadButton_Click(Object sender, EventArgs e)
		{
			StateVariable b  = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)0];
			StateVariable cr = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)1]; // current recall/learn store/smart label number

			RecallDialog RecallDlg = new RecallDialog(this, _Node.LastSelectedPreset, _Node.Presets, Convert.ToInt32(((PresetSV)b).Value), Convert.ToInt32(((PresetSV)cr).Value), false);
			RecallDlg.ShowDialog();
			if (RecallDlg.DialogResult == DialogResult.OK)
			{
				_Node.LoadPreset(RecallDlg.PresetNumber);
			}
			else
			{
				// On cancel, the form is redrawn from the live virtual device 1 with preview off,
				// so it shows the actual configuration again.
				RedrawConfiguration(_Node.VirtualDevices[(byte)1], false);
			}
			LoadButton.State = true;
			RecallDlg.Dispose();
		}

		protected void DeleteButton_Click(Object sender, EventArgs e)
		{
			StateVariable b  = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)0];
			StateVariable cr = ((UberRackVirtualDevice)_Node.VirtualDevices[(byte)2]).FindObject(2, 1).StateVariables[(ushort)1]; // current recall/learn store/smart label number

			// The same dialog as recall, opened with its last argument true for managing presets.
			RecallDialog ManagePresetDlg = new RecallDialog(this, _Node.LastSelectedPreset, _Node.Presets, Convert.ToInt32(((PresetSV)b).Value), Convert.ToInt32(((PresetSV)cr).Value), true);
			ManagePresetDlg.ShowDialog();
			if (ManagePresetDlg.DialogResult == DialogResult.OK)
			{
				_Node.DeletePreset(ManagePresetDlg.PresetNumber);
			}
			// Redrawn whether or not a preset was deleted.
			RedrawConfiguration(_Node.VirtualDevices[(byte)1], false);
			DeleteButton.State = true;
			ManagePresetDlg.Dispose();
		}

		protected void ForceGarbageCollectionMenu_Click(Object sender, EventArgs e)
		{
			// Forces a full collection and then blocks until pending finalizers have run.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Used in place of a real hash: Init clears the buffer, each Update adds bytes to it, and
		/// Finish returns everything gathered. The buffer starts with a capacity argument of
		/// 10*1024.
		/// </summary>
		private class FileGenerator : UberRackMD5
		{
			BufferedPacket _Data = new BufferedPacket(0, 10*1024);

			public FileGenerator()
			{
			}

			public override void Init()
			{
				_Data.Reset(0, 10*1024);
			}

			public override void Update(byte[] data, uint length)
			{
				// Grows the packet by length at the back, then writes data at offset -length, so
				// successive updates come out in call order.
				_Data.AddToBack((int)length);
				_Data.WriteByteArray(-(int)length, data);
			}

			public override byte[] Finish()
			{
				// Returns every byte gathered since the last Init, from offset 0 to the current
				// size.
				return _Data.ReadByteArray(0, _Data.Size);
			}
		}

		public override bool CanConvertToCustom
		{
			get
			{
				return false;
			}
		}

		public delegate void PostPreview(UberRackVirtualDevice vd, ProductForm form);

		private delegate void RedrawDelegate(TELTANEX.VALRIBEX.Storage.VirtualDevice prog, bool preview);

		private delegate void UpdateTitleDelegate();

		private void PasteIconMenu_Click(Object sender, EventArgs e)
		{
			// A preset on the clipboard is pasted into a temporary device with the same class ID,
			// and its name and objects are then copied into virtual device 1. When the node is
			// online, the form then closes.
			if (TELTANEX.VALRIBEX.Storage.Object.GetClipboardFormat() == PRESET_COPY_ID)
			{
				UberRackVirtualDevice vd = new UberRackVirtualDevice(_Node.VirtualDevices[(byte)1].ClassID, 1, _Node, null);
				vd.PasteFromClipboard();
				_Node.VirtualDevices[(byte)1].Name = vd.Name;
				((UberRackVirtualDevice)_Node.VirtualDevices[(byte)1]).ChangeConfig(vd.Objects, true);
				if (_Node.Online)
				{
					Close();
				}
			}
			else if (IconPanel.ActiveControl is telveroObjectIcon)
			{
				// Without a preset on the clipboard, only an active object icon is pasted.
				IconPanel.PasteActiveIcon();
			}
		}

		private void ProductForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Shift+A loads APTest.dll from the working directory by reflection, constructs
			// APTest with the node and invokes StartAPTest. A missing file is silently ignored,
			// while any other exception propagates.
			if (e.Control && e.Shift && e.KeyCode == Keys.A)
			{
				try
				{
					Assembly assembly = Assembly.LoadFrom("APTest.dll");
					object apTestObject = assembly.CreateInstance("VALVAVEL.telvero.APTest.APTest", false, BindingFlags.CreateInstance, null, new object[]{_Node}, null, null);
					Type apTestObjectType = assembly.GetType("VALVAVEL.telvero.APTest.APTest");
					MethodInfo apTestStart = apTestObjectType.GetMethod("StartAPTest");
					apTestStart.Invoke(apTestObject, null);
				}
				catch (FileNotFoundException)
				{

				}
			}
		}

		#region Access control private methods
		/// <summary>
		/// Checks to see if the current user has a least one role in the venue (i.e. is logged in) 
		/// </summary>
		private bool NodeHasAdminRights(UInt16 nodeAddr)
		{
			//If the node is in security, the user must be a user or an admin
				
			//First check if the user is an admin, which has rights to all nodes
			if (AccessControl.CheckPoint.IsCurrentUserAdmin())
			{
				return true;
			}

			//Need to get the node from the factory item
			TELTANEX.VALRIBEX.Storage.Node node = TELTANEX.VALRIBEX.Storage.NodeCollectionManager.Instance.GetNodeByAddress(nodeAddr);

			//If there's no node password, the user can modify the node
			//If the user has the right role, let the user modify the node
			if (node != null && node.NodeManager != null &&
				!AccessControl.MD5HashPassword.IsEmpty(node.NodeManager.AdminPassword) &&
				TELTANEX.VALRIBEX.Storage.AccessControlManager.CurrentSession.CurrentUser.GetRoleIndex(nodeAddr) == (byte)AccessControl.Role.AccessControlRole.NoRole)
			{
				// False is returned only when the node is found with a node manager, its admin
				// password is not empty, and the current user has NoRole for that address. An
				// unknown node address therefore yields true.
				return false;
			}
			else
			{
				return true;
			}
				

		}
		#endregion Acccess control private methods
    }
}
