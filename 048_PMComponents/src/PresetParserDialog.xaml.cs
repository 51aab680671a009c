/*
 * Imports preset data into an in-memory preset database and writes it back through table adapters,
 * driven by dialog buttons and by selection events. CSV files are routed by file-name prefix to
 * one of two row parsers. Each data row becomes a preset key row whose id comes from GetPresetID,
 * which either reuses an indirection entry or captures a new preset by traversing a device's state
 * variables, or reading a text dump, into LookupSVAddress, AddSVValueRow and AddBlockData. All of
 * these draw ids from shared static counters, so UpdateCounters must run before an import and
 * UpdateDatabase after it, or new rows reuse ids already stored. The debug dump writer produces
 * the same text format that ParseDumpFile reads back.
 */
using System;
using System.Windows;
using Foundation;
using Foundation.Events;
using Caliburn.Micro;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using System.Text;
using System.IO;
using System.Media;

using Microsoft.Win32;
using System.Collections.Generic;
using Utilities;
using IO = System.IO;
using System.Linq;
using Storage.Database;
using Object = TELTANEX.VALRIBEX.Storage.Object;


namespace PMComponents
{
	//=========================================
	/// Interaction logic for PresetParserDialog.xaml
	/// </summary>
	//=========================================
	public partial class PresetParserDialog : Window, IHandle<SelectionEvent>
	{
		//=========================================
		#region --- Constants ---

		const string				DeviceFilePath = @"C:\My System\Workspace\performancemanager\Docs\Device Files\";
		/// <summary>
		/// Starting folder for both CSV pickers; it only sets where the dialogs open and does not
		/// limit which files can be chosen.
		/// </summary>
		const string				CsvFilePath = @"C:\My System\Performance Manager\Preset\PERFMANAGE-7752\1.1\CSV";
		/// <summary>
		/// Starting folder for the dump file pickers in DebugPreset_Click and EatDump_Click.
		/// </summary>
		const string				PresetsDumpPath = @"C:\_DevUser_\_PresetDump_";

		#endregion


		//=========================================
		#region --- Database Constants ---

		/// Tables
		/// 
		const int					PresetsCounter = 1;

		/// <summary>
		/// Each value is the TableID of one Counters row that UpdateCounters reads into the static
		/// fields and UpdateDatabase writes back; with PresetsCounter there are six such keys.
		/// </summary>
		const int					BlockIDCounter = 3;
		const int					BlockDummyCounter = 4;
		const int					PresetDummyCounter = 5;
		const int					SvValuesCounter = 6;
		const int					SvAddressCounter = 7;

		#endregion


		//=========================================
		#region --- Global State ---

		static byte					_channelNumber = 0;
		/// <summary>
		/// Chooses the SV value table that AddSVValueRow writes to. ParseDrivePackCSV sets it to
		/// DPDA and ParseBlurCSV to Vtx, a TABLE row may change it mid-file, and EatDump_Click uses
		/// whatever value the last import left.
		/// </summary>
		static ParserValueTable		_currentValueTable = ParserValueTable.Vtx;

		/// <summary>
		/// Next ids for new rows, loaded from the Counters table by UpdateCounters and advanced as
		/// rows are added; they are static because the static callbacks and helpers share them.
		/// _svValuesIndex is an int, while the others are cast to short on load.
		/// </summary>
		static short				_presetIndex;
		static short				_blockIdIndex;
		static short				_blockDummyIndex;
		static short				_svAddressIndex;
		static int					_svValuesIndex;
		static short				_presetDummyIndex;

		/// <summary>
		/// Parser whose traversal is in progress; PresetCallback and DebugCallback ask it for the
		/// processing type of each state variable they are handed.
		/// </summary>
		static IPresetParser		_presetParser;
		/// <summary>
		/// Open only while DebugPreset_Click writes a dump; DebugCallback and DebugWriteBlock write
		/// through it.
		/// </summary>
		static TextWriter			_textWriter;

		IEventAggregator			_events;
		/// <summary>
		/// Set by Handle when exactly one device with a Node model is selected, and null otherwise;
		/// the dump and EatDump buttons beep and stop while it is null.
		/// </summary>
		Node						_selectedNode;

		#endregion


		//=========================================
		#region -- PresetParserDialog ---

		public		PresetParserDialog(IEventAggregator events)
			{
			_events = events;

			InitializeComponent();
			DataContext = this;
			ShowInTaskbar = false;
			// Parenting to the main window lets CenterOwner place the dialog over it and keeps it
			// off the taskbar.
			Owner = Application.Current.MainWindow;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;

			// Registers this window with the aggregator so Handle receives SelectionEvent messages
			// while the dialog exists.
			_events.Subscribe(this);
			// Runs on the constructing thread, so the constructor does not return until the beeps
			// finish.
			CheckBeep();
			}

		void	CheckBeep()
		{
			try
			{
				// Five one-second pauses, each followed by a beep, take about five seconds; any
				// exception from the sleep or the sound is swallowed.
				for (int n = 0; n < 5; ++n)
				{
					System.Threading.Thread.Sleep(1000);
					System.Media.SystemSounds.Beep.Play();
				}

			}
			catch (Exception)
			{
			}
			
		}

		#endregion


	//=========================================
	#region -- IHandle Callbacks ---

	/// SelectionEvent
	///
	public void Handle(SelectionEvent message)
		{
		// Only a selection of exactly one item counts. Any other count, a null list, or an item
		// that is not an IDeviceViewModel with a Node model falls through and clears _selectedNode
		// at the end.
		var parameters = message.SelectedItems;

		if (parameters != null && parameters.Count() == 1)
			{
			var o = parameters[0] as IDeviceViewModel;
			if (o != null)
				{
				var model = o.Model as Node;
				if (model != null)
					{
					_selectedNode = model;

					// Hack use this to turn off safety limits during test...
					var modelParser = model as IPresetParser;
					// The tuning protection flag is cleared only when the model also implements
					// IPresetParser; the selection is kept either way.
					if (modelParser != null)
						{
						modelParser.SpeakerTuningProtectionEnabled = false;
						}

					return;
					}
				}
			}

		_selectedNode = null;
		}

	#endregion


	//=========================================
	#region --- Preset Test Callback Function ---

	static void		PresetCallback(Object obj, StateVariable sv, byte channel)
		{
		// Channel 0 values are always stored, and a _channelNumber of 255, as ParseDrivePackCSV
		// passes through GetPresetID, accepts every channel. Otherwise only the channel set by
		// GetPresetID or ParseDumpFile matches. Example: with _channelNumber 2, values on channels
		// 0 and 2 are stored and channel 1 is skipped.
		if (channel == _channelNumber || channel == 0 || _channelNumber == 255)
			{
			ProcessingType processing = _presetParser.PMPresets_ProcessingType(obj, sv);

			if (processing != ProcessingType.ProcessNone)			// Did processing determine a value needed to be saved...
				{
				// Values land under the current _presetIndex, which GetPresetID increments only
				// after the traversal that calls this method has returned, so every value belongs
				// to the preset just registered.
				short addrIndex = LookupSVAddress((int)obj.Address, sv, processing);

				
				// Packed-bool and block values arrive as byte arrays. An empty array stores a
				// value row with a null value; a non-empty one goes into Blocks, and the value row
				// holds the block id.
				if ((sv.DataType == eSvValueTypes.PackedBool) || (sv.DataType == eSvValueTypes.Block))
					{
					byte[] valueBytes = sv.Value as byte[];

					if (valueBytes.Length == 0)
						{
						AddSVValueRow(addrIndex, null);
						}
					else 
						{
						AddBlockData(addrIndex, valueBytes);
						}
					}
				else 
					{
					// Every other data type is stored as its ToString text.
					string valueString = sv.Value.ToString();
					AddSVValueRow(addrIndex, valueString);
					}

				}
			}
		}



	//======================================
	///
	//======================================
	static short	LookupSVAddress(Int32 objAddr, StateVariable sv, ProcessingType processing)
		{
		// An address row is shared by every preset that has the same object address, SV id, data
		// type and processing type, so a state variable seen in many presets gets one row.
		var addressRow = Storage.Database.PresetDatabase.Instance.DataSet.SVAddresses.Where(a => (a.ObjAddr == objAddr) && (a.SVID == sv.ID) && 
			(a.DataType == (byte)sv.DataType) && (a.ProcessType == (byte)processing)).FirstOrDefault();

		if (addressRow == null)
			{
			// Need to add to DB
			//
			addressRow = Storage.Database.PresetDatabase.Instance.DataSet.SVAddresses.AddSVAddressesRow(_svAddressIndex, objAddr, (short)sv.ID, (byte)sv.DataType, (byte)processing);

			_svAddressIndex++;
			}
		
		// Existing and new rows both return their IDX, which value rows use as their address key.
		return addressRow.IDX;
		}



	//======================================
	///
	//======================================
	static void		AddSVValueRow(short addrIdx, string dbValue)
		{
		// Each value row gets the current preset id, the address index, the value text (null for
		// empty blocks or $ in a dump) and the next _svValuesIndex.
		switch (_currentValueTable)
            {
			case ParserValueTable.DPDA:
				PresetDatabase.Instance.DataSet.SVValues_DPDA.AddSVValues_DPDARow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			case ParserValueTable.Vtx:
				PresetDatabase.Instance.DataSet.SVValues_VTX.AddSVValues_VTXRow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			case ParserValueTable.Vertec:
				PresetDatabase.Instance.DataSet.SVValues_Vertec.AddSVValues_VertecRow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			case ParserValueTable.Vrx:
				PresetDatabase.Instance.DataSet.SVValues_VRX.AddSVValues_VRXRow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			case ParserValueTable.VTX_F:
				PresetDatabase.Instance.DataSet.SVValues_VTX_F.AddSVValues_VTX_FRow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			case ParserValueTable.AE_Compact:
				PresetDatabase.Instance.DataSet.SVValues_AE_Compact.AddSVValues_AE_CompactRow(_presetIndex, addrIdx, dbValue, _svValuesIndex);
				break;
			default:
				// A table value without a case adds no row and leaves _svValuesIndex unchanged.
				return;
            }
		
		
		_svValuesIndex++;
		}



	//======================================
	///
	//======================================
	static void		AddBlockData(short addrIdx, byte[] bytes)
		{
		// Block bytes are split into chunks of at most 8000 bytes, one Blocks row each. Example:
		// 20000 bytes give chunks of 8000, 8000 and 4000 under one block id, with three
		// consecutive dummy ids.
		const int blockSize = 8000;
		int totalLength = bytes.Length;
		int startOffset = 0;
		byte[] block;
		while (startOffset < totalLength)
			{
			int length = totalLength - startOffset;
			if (length > blockSize)
				{
				length = blockSize;
				}

			block = new byte[length];
			Buffer.BlockCopy(bytes, startOffset, block, 0, length);
			// All chunks share _blockIdIndex, while _blockDummyIndex gives each chunk its own id
			// in order, which is the order DebugBlock reassembles by.
			PresetDatabase.Instance.DataSet.Blocks.AddBlocksRow(_blockDummyIndex, _blockIdIndex, block);
			_blockDummyIndex++;

			startOffset += length;
			}

		// The value row stores the block id as text, so reading the value back means finding the
		// Blocks rows with that id sorted by DummyID.
		string s = _blockIdIndex.ToString();

		AddSVValueRow(addrIdx, s);

		// Advanced only after the value row is written, so the row and its chunks carry the same
		// id.
		_blockIdIndex++;
		}



	//======================================
	///
	//======================================
	void		DebugBlock()
		{
		// Round-trip test of the block storage: 14246 random bytes are stored as one 8000-byte
		// chunk and one 6246-byte chunk.
		const int count = 8000 + 6246;
		byte[] bytes = new byte[count];
		Random random = new Random();

		random.NextBytes(bytes);

		// Loads the counters first so the test block gets ids after the stored ones.
		UpdateCounters();

		//========================
		const int blockSize = 8000;
		int totalLength = bytes.Length;
		int startOffset = 0;
		byte[] block;
		while (startOffset < totalLength)
			{
			int length = totalLength - startOffset;
			if (length > blockSize)
				{
				length = blockSize;
				}

			block = new byte[length];
			Buffer.BlockCopy(bytes, startOffset, block, 0, length);
			PresetDatabase.Instance.DataSet.Blocks.AddBlocksRow(_blockDummyIndex, _blockIdIndex, block);
			_blockDummyIndex++;

			startOffset += length;
			}
		//========================
		_blockIdIndex++;

		// The counters and blocks are written and then reloaded, so the comparison below reads
		// what the database returned rather than the rows built in memory.
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockIDCounter).Counter = _blockIdIndex;		// Block ID
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockDummyCounter).Counter = _blockDummyIndex;		// Block dummy ID

		PresetDatabase.Instance.CountersTableAdapter.Update(PresetDatabase.Instance.DataSet.Counters);
		PresetDatabase.Instance.CountersTableAdapter.Fill(PresetDatabase.Instance.DataSet.Counters);

		PresetDatabase.Instance.BlocksTableAdapter.Update(PresetDatabase.Instance.DataSet.Blocks);
		PresetDatabase.Instance.BlocksTableAdapter.Fill(PresetDatabase.Instance.DataSet.Blocks);

		//=========================
		--_blockIdIndex;
		// _blockIdIndex has just been stepped back to the id the test used; ordering by DummyID
		// restores the chunk order.
		var blockRows = PresetDatabase.Instance.DataSet.Blocks.Where(b => b.BlockID == _blockIdIndex).OrderBy(b => b.DummyID);
		//=========================


		totalLength = 0;
		byte[] test1 = null;

		// Each pass allocates a larger array, copies the bytes gathered so far and appends the
		// next chunk; in the example the buffer grows to 8000 and then 14246 bytes.
		foreach (var b in blockRows)
			{
			byte[] test2 = new byte[totalLength + b.Block.Length];
			if (totalLength > 0)
				{
				Buffer.BlockCopy(test1, 0, test2, 0, totalLength);
				}

			Buffer.BlockCopy(b.Block, 0, test2, totalLength, b.Block.Length);
			test1 = test2;

			totalLength += b.Block.Length;
			}

		//========================
		// Test comparision
		for (int n = 0; n < bytes.Length; ++n)
			{
			// Plays an exclamation sound once for every byte that differs, so silence means the
			// stored block matched.
			if (bytes[n] != test1[n])
				{
				SystemSounds.Exclamation.Play();
				}
			}
		}
	#endregion


	//=========================================
	#region --- Utilities ---

	static IPresetParser	FindPresetParserNode(string productName)
		{
		// I-Tech 4x3500HD apparently has no space the file name, but it does in the product name. Fix that anomaly here
		//
		if (productName == "I-Tech 4x3500HD")
			{
			productName = "I-Tech 4x3500 HD";
			}

		// Returns the first venue device whose product name matches exactly and that implements
		// IPresetParser; a matching device without the interface is passed over. No match beeps
		// and returns null, which callers receive as their parser.
		foreach (var v in NodeCollectionManager.Instance.RootNodeCollection.AllVenueDevices)
			{
			if (v.ProductInfo.ProductName == productName)
				{
				var pp = v as IPresetParser;
				if (pp != null)
					{
					return pp;
					}
				}
			}

		SystemSounds.Beep.Play();
		return null;
		}

	#endregion


	//=========================================
	#region --- Read Driver Pack Data from CSV ---

	void	ReadGeneralCVS(string path)
		{
		// The text before the first underscore of the file name, upper-cased, picks the parser.
		// Example: blur_front.csv gives BLUR and goes to ParseBlurCSV; a name with no underscore,
		// or an unknown prefix, beeps and is skipped.
		string filename = System.IO.Path.GetFileName(path);

		int index = filename.IndexOf('_');
		if (index < 0)
			{
			SystemSounds.Beep.Play();
			return;
			}

		string type = filename.Substring(0, index).ToUpperInvariant();

		switch (type)
			{
			case "DRIVEPACK":
				ParseDrivePackCSV(path);
				break;

			case "BLUR":
			case "4CH":
				ParseBlurCSV(path);
				break;

			default:
				SystemSounds.Beep.Play();
				break;
			}

		}



	void	ReadOneCSV_Click(object sender, RoutedEventArgs e)
		{
		var openFileDialog = new System.Windows.Forms.OpenFileDialog
			{
			Multiselect = false,
			Title = "Select Preset Definition File",
			DefaultExt = "csv",
			CheckFileExists = true,
			CheckPathExists = true,
			Filter = "CSV (.csv)|*.csv",
			InitialDirectory = CsvFilePath
			};
		// The dialog result is not checked. After Cancel, FileName is empty and has no underscore,
		// so ReadGeneralCVS beeps and returns without reading anything.
		openFileDialog.ShowDialog();

		ReadGeneralCVS(openFileDialog.FileName);
		}

	void	ReadAllCSV_Click(object sender, RoutedEventArgs e)
		{
		var openFileDialog = new System.Windows.Forms.FolderBrowserDialog
			{
			Description = "Select a folder where preset CVS files live.",
			ShowNewFolderButton = false,
			RootFolder = System.Environment.SpecialFolder.MyComputer,
			SelectedPath = CsvFilePath
			};
		if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
			return;
			}

		// Only the chosen folder itself is searched. Parse errors inside each file are caught by
		// its parser, so the loop goes on to the next file.
		var files = Directory.GetFiles(openFileDialog.SelectedPath, "*.csv");
		foreach (string f in files)
			{
			ReadGeneralCVS(f);
			}
		}

	ParserAmpType	LookupAmpType(string name)
		{
		// Unknown names beep and keep this initial value, so their presets are still stored under
		// that amp type.
		ParserAmpType result = ParserAmpType.ITech8k;

		switch (name)
			{
			case "I-Tech HD Series":
				result = ParserAmpType.ITech8k;
				break;
			case "I-Tech 4x3500HD":
				result = ParserAmpType.I_Tech_4x3500HD;
				break;
			default:
				SystemSounds.Beep.Play();
				break;
			}

		return result;
		}

	SpeakerModel	ParseSpeaker(string name)
		{
		// NONE stands for no speaker and maps to the empty model; any other text must resolve to a
		// legal model, or the assertion fires.
		if (name == "NONE")
			{
			return SpeakerModels.Empty;
			}

		var s = new SpeakerModel(name);

		TelnetLog.Assert(s.Model != TheModels.IllegalEnumClassInstance);
		return s;
		}

	/// <summary>
	/// Maps column 3 text to a throw value. Text not in the table throws KeyNotFoundException,
	/// which the CSV parsers catch and report with its line and column.
	/// </summary>
	Dictionary<string, Throw>	throwDictionary = new Dictionary<string, Throw>
			{
			{"ST", Throw.ShortNominal},
			{"LT", Throw.LongNominal},
			{"XLT", Throw.XLongNominal},
			{"ST 1X", Throw.Short1X},
			{"ST 2X", Throw.Short2X},
			{"ST 3X", Throw.Short3X},
			{"LT 1X", Throw.Long1X},
			{"LT 2X", Throw.Long2X},
			{"LT 3X", Throw.Long3X},
			{"NF", Throw.NearField},
			{"FILL", Throw.Fill},
			{"MAIN", Throw.MainSystem},
			{"MON", Throw.Monitor},
			{"SPEECH", Throw.Speech},
			{"SMALLARRAY", Throw.SmallArray},
			{"ARRAY", Throw.Array},
			{"NA", Throw.NotApplicable}
			};

	/// <summary>
	/// Column 4 text. FULLRANGE and NONE map to the same crossover, so they give the same preset
	/// key.
	/// </summary>
	Dictionary<string, Crossover>		crossoverDictionary = new Dictionary<string, Crossover>
			{
			{"X", Crossover.X},
			{"60", Crossover._60_Stereo},
			{"80", Crossover._80_Stereo},
			{"2WX", Crossover._2WayBiAmp},
			{"2W", Crossover._2WayPassive},
			{"2W-BA", Crossover._2Way_BiAmp},
			{"3WX", Crossover._3WayBiAmp},
			{"3W60", Crossover._3Way_60_PasBi},
			{"3W80", Crossover._3Way_80_PasBi},
			{"3W120", Crossover._3Way_120_PasBi},
			{"DF", Crossover.ThreeWay},
			{"100", Crossover._100Mono},
			{"120", Crossover._120Mono},
			{"160", Crossover._160Mono},
			{"300", Crossover._300Mono},
			{"60-120", Crossover._60_120_Mono_BiAmp},
			{"60-160", Crossover._60_160_Mono_BiAmp},
			{"60-300", Crossover._60_300_Mono_BiAmp},
			{"FULLRANGE", Crossover.FullRange},
			{"NONE", Crossover.FullRange}
			};

	/// <summary>
	/// Column 5 text; as with every lookup column, an empty cell keeps the previous row's value.
	/// </summary>
	Dictionary<string, ParserCardioid>	cardioidDictionary = new Dictionary<string, ParserCardioid>
			{
			{"NONE", ParserCardioid.Null},
			{"CX FRONT", ParserCardioid.CxFront},
			{"C1 REAR", ParserCardioid.C1Rear},
			{"C2 REAR", ParserCardioid.C2Rear},
			{"C3 REAR", ParserCardioid.C3Rear},
			{"CX REAR", ParserCardioid.CxRear}
			};

	/// <summary>
	/// Column 6 text; a key must match exactly, including case.
	/// </summary>
	Dictionary<string, ParserBandpass>		bandpassDictionary = new Dictionary<string, ParserBandpass>
			{
			{"HF", ParserBandpass.HiFlatten},
			{"MF", ParserBandpass.MidFlatten},
			{"LF", ParserBandpass.LoFlatten},
			{"SUB", ParserBandpass.SubFlatten},
			{"MH", ParserBandpass.MidHf},
			{"LO", ParserBandpass.LoMh},
			{"LMH", ParserBandpass.LoMidHi}
			};



	static short	GetPresetID(IPresetParser pp, string lastPresetFile, byte channelNum, byte presetNum )
		{
		// A new preset takes the current _presetIndex as its id, and that id is returned even
		// though the counter advances afterwards.
		short presetId = _presetIndex;

		// Presets are keyed by file, preset number and channel, so a repeat of the same three
		// values returns the stored id without capturing values again. Example: two CSV rows
		// naming the same file and preset 5 on channel 255 share one id.
		var presetIndirection = Storage.Database.PresetDatabase.Instance.DataSet.PresetIndirection.Where(p => (p.PresetFile == lastPresetFile) && (p.PresetNum == presetNum) && (p.ChannelNumID == channelNum)).FirstOrDefault();
		if (presetIndirection != null)
			{
			presetId = presetIndirection.PresetID;
			}
		else
			{
			Storage.Database.PresetDatabase.Instance.DataSet.PresetIndirection.AddPresetIndirectionRow(presetId, channelNum, lastPresetFile, presetNum);
			// Stored for PresetCallback, which filters the traversed values by this channel.
			_channelNumber = channelNum;

			_presetParser = pp;
			if (pp != null)
				{
				// The preset is recalled on the device between the pre-send and post-send hooks.
				// Then every state variable is visited, and PresetCallback stores those the parser
				// marks for processing.
				pp.PMPresets_PreSendPreset();
				pp.RecallPresetFromPM(presetNum);
				pp.PMPresets_PostSendPreset();

				pp.PMPresets_Traverse(PresetCallback);
				}
			else
				{
				try
					{
					// With no parser, the product name is taken between the last backslash and the
					// first underscore of the file path, and the values are read from the dump
					// file instead. Example: Dir\Prod_a.txt gives slash 3, underscore 8 and Prod.
					// If the first underscore comes before the last backslash, the length is
					// negative, Substring throws and the catch only beeps.
					int slash = lastPresetFile.LastIndexOf('\\');
					int underscore = lastPresetFile.IndexOf('_');

					string productname = lastPresetFile.Substring(slash+1, underscore-slash-1);
					var parser = FindPresetParserNode(productname);
					string deviceFilePath = DeviceFilePath + lastPresetFile;

					ParseDumpFile(parser, deviceFilePath);
					}
				catch (Exception)
					{
					SystemSounds.Beep.Play();
					}
				}

			// The counter advances even when the dump could not be read, so the new indirection
			// row then points at an id that may have no values.
			++_presetIndex;
			}

		return presetId;
		}

	void	NukeDB_Click(object sender, RoutedEventArgs e)
		{
		// Each table is emptied in three steps: its rows are marked deleted, Update sends the
		// deletes, and Fill reloads the table from the database.
		foreach (var p in PresetDatabase.Instance.DataSet.Presets.Select(pr => pr))
			{
			p.Delete();
			}
		PresetDatabase.Instance.PresetTableAdapter.Update(PresetDatabase.Instance.DataSet.Presets);
		PresetDatabase.Instance.PresetTableAdapter.Fill(PresetDatabase.Instance.DataSet.Presets);
		
		foreach (var pdp in PresetDatabase.Instance.DataSet.PresetsDrivePack.Select(pdpr => pdpr))
			{
			pdp.Delete();
			}
		PresetDatabase.Instance.PresetDrivePackTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetsDrivePack);
		PresetDatabase.Instance.PresetDrivePackTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetsDrivePack);

		foreach (var ps in PresetDatabase.Instance.DataSet.PresetsSubcompact.Select(psr => psr))
			{
			ps.Delete();
			}
		PresetDatabase.Instance.PresetsSubcompactTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetsSubcompact);
		PresetDatabase.Instance.PresetsSubcompactTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetsSubcompact);

		foreach (var pvtx in PresetDatabase.Instance.DataSet.PresetsVTX.Select(pvtxr => pvtxr))
			{
			pvtx.Delete();
			}
		PresetDatabase.Instance.PresetVTXTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetsVTX);
		PresetDatabase.Instance.PresetVTXTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetsVTX);

		foreach (var spi in PresetDatabase.Instance.DataSet.PresetIndirection.Select(spir => spir))
			{
			spi.Delete();
			}
		
		PresetDatabase.Instance.PresetIndirectionTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetIndirection);
		PresetDatabase.Instance.PresetIndirectionTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetIndirection);

		foreach (var sva in PresetDatabase.Instance.DataSet.SVAddresses.Select(sva => sva))
			{
			sva.Delete();
			}
		PresetDatabase.Instance.SVAddressesTableAdapter.Update(PresetDatabase.Instance.DataSet.SVAddresses);
		PresetDatabase.Instance.SVAddressesTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVAddresses);

		// The SV value tables are filled first, so the rows held in the database are present in
		// memory to be marked deleted.
		PresetDatabase.Instance.SVValues_ITech8KTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_ITech8K.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_ITech8KTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_ITech8K);
		PresetDatabase.Instance.SVValues_ITech8KTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_ITech8K);

		PresetDatabase.Instance.SVValues_DPDATableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_DPDA.Select(svv => svv))
		{
			svv.Delete();
		}
		PresetDatabase.Instance.SVValues_DPDATableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_DPDA);
		PresetDatabase.Instance.SVValues_DPDATableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_DPDA);

		PresetDatabase.Instance.SVValues_VTXTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_VTX.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_VTXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VTX);
		PresetDatabase.Instance.SVValues_VTXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VTX);

		PresetDatabase.Instance.SVValues_VertecTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_Vertec.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_VertecTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_Vertec);
		PresetDatabase.Instance.SVValues_VertecTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_Vertec);

		PresetDatabase.Instance.SVValues_STXTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_STX.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_STXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_STX);
		PresetDatabase.Instance.SVValues_STXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_STX);

		PresetDatabase.Instance.SVValues_VRXTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_VRX.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_VRXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VRX);
		PresetDatabase.Instance.SVValues_VRXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VRX);

		PresetDatabase.Instance.SVValues_VTX_FTableAdapterFill();
		foreach (var svv in PresetDatabase.Instance.DataSet.SVValues_VTX_F.Select(svv => svv))
			{
			svv.Delete();
			}
		PresetDatabase.Instance.SVValues_VTX_FTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VTX_F);
		PresetDatabase.Instance.SVValues_VTX_FTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VTX_F);

		PresetDatabase.Instance.SVValues_AE_CompactTableAdapterFill();
		foreach(var svv in PresetDatabase.Instance.DataSet.SVValues_AE_Compact.Select(svv => svv))
		{
			svv.Delete();
		}
		PresetDatabase.Instance.SVValues_AE_CompactTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_AE_Compact);
		PresetDatabase.Instance.SVValues_AE_CompactTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_AE_Compact);

		foreach (var br in PresetDatabase.Instance.DataSet.Blocks.Select(br => br))
			{
			br.Delete();
			}
		PresetDatabase.Instance.BlocksTableAdapter.Update(PresetDatabase.Instance.DataSet.Blocks);
		PresetDatabase.Instance.BlocksTableAdapter.Fill(PresetDatabase.Instance.DataSet.Blocks);

		// The counter rows are kept but reset to zero, so the next import starts every id at 0.
		foreach (var counters in PresetDatabase.Instance.DataSet.Counters.Select(counters => counters))
			{
			counters.Counter = 0;
			}
		PresetDatabase.Instance.CountersTableAdapter.Update(PresetDatabase.Instance.DataSet.Counters);
		PresetDatabase.Instance.CountersTableAdapter.Fill(PresetDatabase.Instance.DataSet.Counters);
		


		// Marks any changes still pending in the DataSet as accepted after the adapters have
		// written them.
		PresetDatabase.Instance.DataSet.AcceptChanges();

		}

	#endregion


	//=========================================
	#region --- Parse out Driver Pack Presets ---

	//=========================================
	void		ParseDrivePackCSV(string path)
		{
		// The counters must be loaded before any row is added. This call is outside the try, so a
		// failure here is not reported with a line and column.
		UpdateCounters();	
		
		// Values captured for drive-pack presets go to the DPDA value table.
		_currentValueTable = ParserValueTable.DPDA;

		int lineNum = 0;
		int colNum = 0;

		try
		{
			//==================================================
			// Turn eventing subsystem 

			VerifyNameChange.NameChangeSetting = VerifyNameChange.NameChangeType.ReadOnly;

			//==================================================
			// Parse CSV file

			using (StreamReader reader = new StreamReader(File.OpenRead(path)))
				{
				string line;

				// Defaults for columns the first data row leaves empty; after that, each empty
				// column keeps the value from the row before.
				byte version = 42;
				SpeakerModel s1 = SpeakerModels.VT4889;
				SpeakerModel s2 = SpeakerModels.Empty;
				Throw t1 = Throw.LongNominal;
				Crossover cross = Crossover.FullRange;
				ParserCardioid card = ParserCardioid.Null;
				ParserBandpass band = ParserBandpass.LoMidHi;
				string presetFilename = "NONE";
				string comment = "NONE";

				IPresetParser lastParser = null;

				// Header row
				line = reader.ReadLine();
				++lineNum;

				// Rows are read by kind. Empty rows are skipped, VERSION rows set the version for
				// later rows, a row whose first non-empty column contains a backslash names a
				// device file, and anything else is a preset row.
				while ((line = reader.ReadLine()) != null)
					{
					//=====================================
					// Normal preset row

					++lineNum;
					string[] rows = line.Split(',');
					string test = rows.FirstOrDefault(col => !string.IsNullOrEmpty(col));
					if (test == null)
						{
						continue;
						}
					if (test == "VERSION")
						{
						version = byte.Parse(rows[1]);
						continue;
						}
					//=====================================
					// Look for device files

					if (test.Contains('\\'))
						{
						presetFilename = test;
						// The product name lies between the last backslash and the last dot.
						// Example: Dir\Prod.xml gives dot 8, slash 3 and Prod.
						int dot = test.LastIndexOf(".");
						var productname = test.Substring(0, dot);
						int slash = productname.LastIndexOf('\\');
						// This parser serves every preset row that follows, until the next device
						// file row.
						lastParser = FindPresetParserNode(productname.Substring(slash+1, dot-slash-1));
						var node = lastParser as Node;
						TelnetLog.Assert(node != null);

						string deviceFilePath = DeviceFilePath + test;

						// A missing device file only plays a sound; presetFilename is still set,
						// so the rows that follow capture the device's current state.
						if (System.IO.File.Exists(deviceFilePath))
							{
							node.LoadXml(deviceFilePath);
							}
						else
							{
							SystemSounds.Exclamation.Play();
							}

						continue;
						}

					//=====================================
					// Rest of data

					colNum = 1;
					if (!string.IsNullOrEmpty(rows[0]))
						{
						s1 = ParseSpeaker(rows[0]);
						}

					colNum = 2;
					if (!string.IsNullOrEmpty(rows[1]))
						{
						s2 = ParseSpeaker(rows[1]);
						}

					colNum = 3;
					if (!string.IsNullOrEmpty(rows[2]))
						{
						t1 = throwDictionary[rows[2]];
						}

					colNum = 4;
					if (!string.IsNullOrEmpty(rows[3]))
						{
						cross = crossoverDictionary[rows[3]];
						}

					colNum = 5;
					if (!string.IsNullOrEmpty(rows[4]))
						{
						card = cardioidDictionary[rows[4]];
						}

					colNum = 6;
					if (!string.IsNullOrEmpty(rows[5]))
						{
						band = bandpassDictionary[rows[5]];
						}

					colNum = 7;
					// The preset number is required; an empty or non-numeric column throws and
					// ends the file.
					byte preset = byte.Parse(rows[6]);

					colNum = 8;
					if (!string.IsNullOrEmpty(rows[7]))
						{
						comment = rows[7];
						}

					colNum = 9;
					// Column 9 replaces the file name only when it ends in .txt, which sends
					// GetPresetID to a dump file when no parser is set.
					if (!string.IsNullOrEmpty(rows[8]) && rows[8].EndsWith(".txt"))
						{
						presetFilename = rows[8];
						}

					// Rows seen before any file name is known are parsed but not stored.
					if (presetFilename != "NONE")
						{
						// Speaker and sub ids are the hash codes of the speaker models.
						int speakerId = s1.GetHashCode();
						int subId = s2.GetHashCode();
						byte throwId = (byte)t1;
						byte crossoverId = (byte)cross;
						byte cardioidId = (byte)card;
						byte bandpassId = (byte)band;
						// Channel 255 makes PresetCallback store values from every channel.
						short presetId = GetPresetID(lastParser, presetFilename, 255, preset);

						// Reports an existing key with a sound and an assertion; it removes
						// nothing, so the new row is added as well.
						DeletePresetDrivePack(speakerId, subId, throwId, crossoverId, cardioidId, bandpassId, version);
						PresetDatabase.Instance.DataSet.PresetsDrivePack.AddPresetsDrivePackRow(presetId,
							speakerId, subId, throwId, crossoverId, cardioidId, bandpassId, version, comment, _presetDummyIndex);

						// Each key row gets its own dummy id, even when it reuses an existing
						// preset id.
						++_presetDummyIndex;
						}

					}
				}
		}



		catch (Exception e)
			{
			StringBuilder str = new StringBuilder(); 
			str.Append("Error at line ");
			str.Append(lineNum.ToString());
			str.Append(" column ");
			str.Append(colNum.ToString());
			str.Append(" ");
			str.Append(e);

			MessageBox.Show(str.ToString());
			SystemSounds.Exclamation.Play();
			}

		finally 
			{
			// Restores the name-change setting changed at the top of the parse, whether it
			// succeeded or failed.
			VerifyNameChange.ResetDefaultSettings();
			}

		// Rows added before an error are still written, followed by every SV table and the
		// counters.
		PresetDatabase.Instance.PresetDrivePackTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetsDrivePack);
		PresetDatabase.Instance.PresetDrivePackTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetsDrivePack);

		UpdateDatabase();
		}

	void	DeletePresetDrivePack(int speakerId, int subId, int throwId, int crossoverId, int cardioidId, int bandpassId, int versionId)
		{
		if (PresetDatabase.Instance.DataSet.PresetsDrivePack.Where(p => (p.SpeakerID == speakerId) && (p.SubID == subId) && (p.ThrowID == throwId) && (p.CrossoverID == crossoverId) &&
			(p.CardioidID == cardioidId) && (p.BandpassID == bandpassId) && (p.VersionID == versionId)).Any())
			{
			SystemSounds.Exclamation.Play();
			TelnetLog.Assert(false);
			}
		}

	#endregion


	//=========================================
	#region --- Parse out 4X DTA and Blur Presets ---

	//=========================================
	void		ParseBlurCSV(string path)
		{

		// The counters are loaded before any row is added, and values default to the Vtx table
		// until a TABLE row changes it.
		UpdateCounters();
		_currentValueTable = ParserValueTable.Vtx;

		int lineNum = 0;
		int colNum = 0;
		try
			{
			//==================================================
			// Turn eventing subsystem 

			VerifyNameChange.NameChangeSetting = VerifyNameChange.NameChangeType.ReadOnly;

			//==================================================
			// Parse CSV file

			using (StreamReader reader = new StreamReader(File.OpenRead(path)))
				{
				string line;

				SpeakerModel s1 = SpeakerModels.VT4889;
				SpeakerModel s2 = SpeakerModels.Empty;
				Throw t1 = Throw.NotApplicable;
				Crossover cross = Crossover.FullRange;
				ParserCardioid card = ParserCardioid.Null;
				ParserBandpass band = ParserBandpass.HiFlatten;
				string presetFilename = "NONE";
				string comment = "NONE";

				IPresetParser lastAmpParser;
				// Header row
				reader.ReadLine();
				++lineNum;

				// "AMP" row
				line = reader.ReadLine();
				++lineNum;

				// The second line must start with AMP and name the amplifier; its parser and node
				// serve every preset in the file, and the same name gives the amp type.
				string[] rows = line.Split(',');
				TelnetLog.Assert(rows[0] == "AMP");
				lastAmpParser = FindPresetParserNode(rows[1]);

				var lastNode = lastAmpParser as Node;
				ParserAmpType ampType = LookupAmpType(rows[1]);

				string fileline = "NONE";
				while ((line = reader.ReadLine()) != null)
					{
					//=====================================
					// Normal preset row

					++lineNum;

					rows = line.Split(',');

					string identifier = rows.FirstOrDefault(col => !string.IsNullOrEmpty(col));
					if (identifier == null)
						{
						continue;
						}

					// A NONE first column sets presetFilename to NONE, which stops storing rows
					// until the next device file row.
					if (rows[0] == "NONE")
						{
						presetFilename = rows[0];
						SystemSounds.Hand.Play();
						continue;
						}
					else if (rows[0] == "TABLE")
						{
						// A TABLE row picks the value table by enum name for the presets that
						// follow; the table id is also saved in each key row.
						_currentValueTable = (ParserValueTable)Enum.Parse(typeof(ParserValueTable), rows[1]);
						continue;
						}

					//=====================================
					// Look for device files

					if (identifier.Contains('\\'))
						{
						// Device file rows load into the amp node read above; no parser is looked
						// up by name here.
						presetFilename = identifier;
                        string deviceFilePath = DeviceFilePath + identifier;

						if (System.IO.File.Exists(deviceFilePath))
							{
							lastNode.LoadXml(deviceFilePath);
							}
						else
							{
							SystemSounds.Exclamation.Play();
							}

						continue;
						}
					//=====================================
					// Rest of data

					colNum = 1;
					if (!string.IsNullOrEmpty(rows[0]))
						{
						s1 = ParseSpeaker(rows[0]);
						}

					colNum = 2;
					if (!string.IsNullOrEmpty(rows[1]))
						{
						s2 = ParseSpeaker(rows[1]);
						}

					colNum = 3;
					if (!string.IsNullOrEmpty(rows[2]))
						{
						t1 = throwDictionary[rows[2]];
						}

					colNum = 4;
					if (!string.IsNullOrEmpty(rows[3]))
						{
						cross = crossoverDictionary[rows[3]];
						}

					colNum = 5;
					if (!string.IsNullOrEmpty(rows[4]))
						{
						card = cardioidDictionary[rows[4]];
						}

					colNum = 6;
					if (!string.IsNullOrEmpty(rows[5]))
						{
						band = bandpassDictionary[rows[5]];
						}

					colNum = 7;
					// Channels 1 to 4 are expected. The channel also decides which state variables
					// PresetCallback keeps: those on this channel plus channel 0.
					byte channel = byte.Parse(rows[6]);
					TelnetLog.Assert((1 <= channel) && (channel <= 4));

					colNum = 8;
					byte preset = byte.Parse(rows[7]);

					colNum = 9;
					if (!string.IsNullOrEmpty(rows[8]))
						{
						comment = rows[8];
						}

					// The comment and the CSV line number are stored together, so each key row can
					// be traced back to its source row.
					fileline = $"{comment} : {lineNum}";

					if (presetFilename != "NONE")
						{
						byte ampId = (byte)ampType;
						int speakerId = s1.GetHashCode();
						int subId = s2.GetHashCode();
						byte throwId = (byte)t1;
						byte cardioidId = (byte)card;
						byte crossoverId = (byte)cross;
						byte bandpassId = (byte)band;
						byte xferTableId = (byte)_currentValueTable;

						// The channel is part of the indirection key, so the same file and preset
						// on two channels give two preset ids.
						short presetId = GetPresetID(lastAmpParser, presetFilename, channel, preset);

						// Rows with the same amp, speaker, sub, throw, crossover, cardioid,
						// bandpass and channel are deleted first, so the newer row replaces the
						// older one.
						DeleteBlurPreset(ampId, speakerId, subId, throwId, crossoverId, cardioidId, bandpassId, channel);

						PresetDatabase.Instance.DataSet.PresetsVTX.AddPresetsVTXRow(presetId,
							ampId, speakerId, subId, throwId, crossoverId, cardioidId,
							bandpassId, channel, fileline, xferTableId, _presetDummyIndex);

						++_presetDummyIndex;
						}
					}
				}
			}



		catch (Exception e)
			{
			StringBuilder str = new StringBuilder(); 
			str.Append("Error at line ");
			str.Append(lineNum.ToString());
			str.Append(" column ");
			str.Append(colNum.ToString());
			str.Append(" ");
			str.Append(e);

			MessageBox.Show(str.ToString());
			SystemSounds.Exclamation.Play();
			}

		finally 
			{
			VerifyNameChange.ResetDefaultSettings();
			}


		PresetDatabase.Instance.PresetVTXTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetsVTX);
		PresetDatabase.Instance.PresetVTXTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetsVTX);

		UpdateDatabase();
		}

	void	DeleteBlurPreset(int ampId, int speakerId, int subId, int throwId, int crossoverId, int cardioidId, int bandpassId, int channelNum)
		{
		// ToList copies the matches before any row is deleted, so the deletes do not disturb the
		// query being enumerated.
		foreach (var preset in PresetDatabase.Instance.DataSet.PresetsVTX.Where(p => p.AmpID == ampId && p.SpeakerID == speakerId &&
			p.SubID == subId && p.ThrowID == throwId && p.CrossoverID == crossoverId && p.CardioidID == cardioidId &&
			p.BandpassID == bandpassId && p.ChannelNumID == channelNum).ToList())
			{
			preset.Delete();
			}
		}
	#endregion


	//=========================================
	#region --- Update Database ---

	void	UpdateCounters()
		{
		// Each counter is read from its Counters row, and Single throws if a row is missing or
		// repeated. The values are cast to short, except the SV values counter.
		_presetIndex = (short)PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == PresetsCounter).Counter;
		_blockIdIndex = (short)PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockIDCounter).Counter;
		_blockDummyIndex = (short)PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockDummyCounter).Counter;
		_presetDummyIndex = (short)PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == PresetDummyCounter).Counter;
		_svAddressIndex = (short)PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == SvAddressCounter).Counter;
		_svValuesIndex = PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == SvValuesCounter).Counter;
		}
	//=========================================
	void	UpdateDatabase()
		{
		// Every SV value table is written, not just the one used by the last import, together with
		// the address, block and indirection rows; the counters are stored last.
		PresetDatabase.Instance.SVAddressesTableAdapter.Update(PresetDatabase.Instance.DataSet.SVAddresses);
		PresetDatabase.Instance.SVAddressesTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVAddresses);
						
		PresetDatabase.Instance.SVValues_ITech8KTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_ITech8K);
		PresetDatabase.Instance.SVValues_ITech8KTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_ITech8K);

		PresetDatabase.Instance.SVValues_DPDATableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_DPDA);
		PresetDatabase.Instance.SVValues_DPDATableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_DPDA);

		PresetDatabase.Instance.SVValues_VTXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VTX);
		PresetDatabase.Instance.SVValues_VTXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VTX);

		PresetDatabase.Instance.SVValues_VertecTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_Vertec);
		PresetDatabase.Instance.SVValues_VertecTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_Vertec);

		PresetDatabase.Instance.SVValues_STXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_STX);
		PresetDatabase.Instance.SVValues_STXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_STX);

		PresetDatabase.Instance.SVValues_VRXTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VRX);
		PresetDatabase.Instance.SVValues_VRXTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VRX);

		PresetDatabase.Instance.SVValues_VTX_FTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_VTX_F);
		PresetDatabase.Instance.SVValues_VTX_FTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_VTX_F);

		PresetDatabase.Instance.SVValues_AE_CompactTableAdapter.Update(PresetDatabase.Instance.DataSet.SVValues_AE_Compact);
		PresetDatabase.Instance.SVValues_AE_CompactTableAdapter.Fill(PresetDatabase.Instance.DataSet.SVValues_AE_Compact);
		
		PresetDatabase.Instance.BlocksTableAdapter.Update(PresetDatabase.Instance.DataSet.Blocks);
		PresetDatabase.Instance.BlocksTableAdapter.Fill(PresetDatabase.Instance.DataSet.Blocks);

		PresetDatabase.Instance.PresetIndirectionTableAdapter.Update(PresetDatabase.Instance.DataSet.PresetIndirection);
		PresetDatabase.Instance.PresetIndirectionTableAdapter.Fill(PresetDatabase.Instance.DataSet.PresetIndirection);


		// The next-id values go back into their Counters rows so the following import continues
		// after them.
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == PresetsCounter).Counter = _presetIndex;
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockIDCounter).Counter = _blockIdIndex;
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == BlockDummyCounter).Counter = _blockDummyIndex;
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == SvAddressCounter).Counter = _svAddressIndex;
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == SvValuesCounter).Counter = _svValuesIndex;
		PresetDatabase.Instance.DataSet.Counters.Single(n => n.TableID == PresetDummyCounter).Counter = _presetDummyIndex;

		PresetDatabase.Instance.CountersTableAdapter.Update(PresetDatabase.Instance.DataSet.Counters);	
		PresetDatabase.Instance.CountersTableAdapter.Fill(PresetDatabase.Instance.DataSet.Counters);

		// Clears the change flags once the adapters have written and reloaded every table.
		PresetDatabase.Instance.DataSet.AcceptChanges();
		}
	#endregion


	//=========================================
	#region --- Development Debug Code ---

	void	DebugPreset_Click(object sender, RoutedEventArgs e)
		{
		if (_selectedNode == null)
			{
			SystemSounds.Beep.Play();
			return;
			}

		var debugFile = new System.Windows.Forms.OpenFileDialog
			{
			Multiselect = false,
			Title = "Select File to Dump Preset to",
			DefaultExt = "txt",
			CheckFileExists = false,
			CheckPathExists = true,
			InitialDirectory = PresetsDumpPath,
			Filter = "Text (.txt)|*.txt"
			};
		if (debugFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
			_textWriter = new StreamWriter(debugFile.FileName);
			_presetParser = _selectedNode as IPresetParser;
			_textWriter.WriteLine("<<NODE " + _selectedNode.Address.ToString() + " >>>");
			// The product name decides how many channels are dumped after channel 0: 2 by default,
			// 3 for a DPDA speaker model, and 4 for one amplifier model checked under its two
			// spellings.
			SpeakerModel lastSpeaker = new SpeakerModel(_selectedNode.ProductName);
			int maxChannelNumber = 2;
			if (lastSpeaker.IsDPDA)
				{
				maxChannelNumber = 3;
				}
			else if (_selectedNode.ProductName == "I-Tech 4x3500HD" || _selectedNode.ProductName == "I-Tech 4x3500 HD")
				{
				maxChannelNumber = 4;
				}

			// The loop variable is the static _channelNumber, so DebugCallback writes only the
			// state variables of the channel being dumped; after the loop it holds one more than
			// the last channel.
			for (_channelNumber = 0; _channelNumber <= maxChannelNumber; ++_channelNumber)
				{
				_textWriter.WriteLine("");
				_textWriter.WriteLine("<<CHANNEL " + _channelNumber.ToString() + ">>");
				_textWriter.WriteLine("");

				if (_presetParser != null)
					{
					_presetParser.PMPresets_Traverse(DebugCallback);				// IPresetParser callback used
					}
				}
			_textWriter.WriteLine("");

			_textWriter.Flush();
			_textWriter.Close();
			_textWriter = null;
			}
		}

	//======================================
	///
	//======================================
	static void		DebugCallback(Object obj, StateVariable sv, byte channel)
		{
		// Unlike PresetCallback, this callback writes channel 0 values only in the channel 0
		// section.
		if (channel == _channelNumber)
			{
			StringBuilder builder = new StringBuilder();
			builder.Append(obj.Name);
			builder.Append(" ");
			builder.Append(sv.Name);
			// The object address is written as bytes b2, b1 and b0 of FourByte, which
			// ParseDumpFile packs back into a FourByte in the same order.
			FourByte address = new FourByte();
			address.uval = obj.Address;
			builder.Append(" @ [");
			builder.Append(address.b2);
			builder.Append(".");
			builder.Append(address.b1);
			builder.Append(".");
			builder.Append(address.b0);
			builder.Append("] ");
			builder.Append(sv.ID);
			builder.Append(" ");
			ProcessingType processing = _presetParser.PMPresets_ProcessingType(obj, sv);
			builder.Append(processing.ToString());
			builder.Append(" ");
			// Only values that differ from their defaults are written, so a dump lists changes
			// rather than the whole state.
			if (!sv.Value.Equals(sv.DefaultValue))
				{
				if ((sv.DataType == eSvValueTypes.PackedBool) || (sv.DataType == eSvValueTypes.Block))
					{
					// The Base64 text includes line breaks, and the length written after # counts
					// those line-break characters too, which ParseDumpFile relies on to know when
					// to stop.
					string b64string = Convert.ToBase64String(sv.Value as byte[], Base64FormattingOptions.InsertLineBreaks);
					builder.Append("# ");
					builder.Append(b64string.Length);	
					_textWriter.WriteLine(builder.ToString());

					_textWriter.WriteLine(b64string);
					}
				else 
					{
					builder.Append(sv.Value);
					_textWriter.WriteLine(builder.ToString());
					}
				}
			}
		}

	//======================================
	///
	//======================================
	static void		DebugWriteBlock(StateVariable sv)
		{
		_textWriter.WriteLine("");
		// Writes a blank line, then the state variable's bytes as line-broken Base64.
		string b64string = Convert.ToBase64String(sv.Value as byte[], Base64FormattingOptions.InsertLineBreaks);
		_textWriter.WriteLine(b64string);
		}

	#endregion


	//=========================================
	#region --- EatDump (Process Preset Dump into Database, for Uploading To Devices) ---

	void	EatDump_Click(object sender, RoutedEventArgs e)
		{
		if (_selectedNode == null)
			{
			SystemSounds.Beep.Play();
			return;
			}

		var dumpFile = new System.Windows.Forms.OpenFileDialog
			{
			Multiselect = false,
			Title = "Select file to read preset from:",
			DefaultExt = "txt",
			CheckFileExists = true,
			CheckPathExists = true,
			InitialDirectory = PresetsDumpPath,
			Filter = "Text (.txt)|*.txt"
			};
		if (dumpFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
			return;
			}

		// Only a selected node that implements IPresetParser is read. Rows go under the current
		// _presetIndex and value table, and no indirection row is added for them.
		var parser = _selectedNode as IPresetParser;
		if (parser != null)
			{
			UpdateCounters();
			ParseDumpFile(parser, dumpFile.FileName);
			UpdateDatabase();
			}
		}


	//=========================================
	///
	//=========================================
	static void		ParseDumpFile(IPresetParser pp, String path)
		{
		FourByte addr = new FourByte();

		string line;
		int lineNum = 0;
		// Reads the format DebugCallback writes: one line per value holding the object name, SV
		// name, @ [b2.b1.b0], SV id, processing type and value, with lines starting << as markers.
		var fileReader = new StreamReader(path);
		while ((line = fileReader.ReadLine()) != null)
			{
			++lineNum;
			if (string.IsNullOrWhiteSpace(line))
				{
				continue;
				}
			
			// Channel lines set the channel. Only one digit is read, at index 10, just past the
			// ten characters of the marker prefix.
			if (line[0] == '<' && line[1] == '<' && line[2] == 'C')			// <<CHANNEL x>>
				{
				_channelNumber = byte.Parse( new String(line[10], 1) );
				continue;
				}

			// Other marker lines, such as the node header, are skipped.
			if (line.StartsWith("<<"))
				{
				continue;
				}

			//========================
			int start = line.IndexOf('@');
			// Example: from Gain Level @ [1.2.3] 17 ProcessNone 0.5, the steps yield 1.2.3, SV id
			// 17, ProcessNone and the value text 0.5.
			string t1 = line.Substring(start+2);							// trim off " @ ["
			start = t1.IndexOf(']');
			string t2 = t1.Substring(1, start-1);							// pull out a.b.c
			var abc = t2.Split('.');
			addr.b2 = byte.Parse(abc[0]);
			addr.b1 = byte.Parse(abc[1]);
			addr.b0 = byte.Parse(abc[2]);
			UInt32 objAddr = addr.uval;

			t1 = t1.Substring(start+2);										// trim off "] "
			start = t1.IndexOf(' ');
			t2 = t1.Substring(0,start);
			UInt16 SVID = UInt16.Parse(t2);

			t1 = t1.Substring(start+1);										// trim off space
			start = t1.IndexOf(' ');
			t2 = t1.Substring(0,start);
			ProcessingType processing = (ProcessingType) Enum.Parse(typeof(ProcessingType), t2);

			// The state variable is looked up on the parser's node to learn its data type, which
			// LookupSVAddress keys on.
			StateVariable sv = LookupSV(pp, objAddr, SVID);
			short svAddr = LookupSVAddress((int)objAddr, sv, processing);

			string t0 = t1.Substring(start+1);			

			// A block value is read from the following lines until its stated length is read or a
			// line ends with "=". A zero
			// length stores nothing at all.
			if (t0[0] == '#')												// block
				{
				TelnetLog.Assert(sv.DataType == eSvValueTypes.PackedBool || sv.DataType == eSvValueTypes.Block);
				t2 = t0.Substring(2);
				int len = int.Parse(t2);
				if (len != 0)
					{
					var b64string = new StringBuilder();
					int count = 0;
					do
						{
						++lineNum;
						line = fileReader.ReadLine();
						line = line.TrimEnd('\r', '\n');
						b64string.Append(line);
						// Each line counts its length plus 2 for the line break that the stated
						// length includes. Example: 114 bytes give 152 Base64 characters, written
						// as two 76-character lines with a stated length of 154; the count becomes
						// 78 and then 156, so reading stops after two lines.
						count += line.Length + 2;
						}
					while (count < len && line[line.Length - 1] != '=');

					byte[] bytes = Convert.FromBase64String(b64string.ToString());
					if (bytes.Length == 0)
						{
						AddSVValueRow(svAddr, null);
						}
					else
						{
						AddBlockData(svAddr, bytes);
						}
					}
				continue;
				}

			// A value of $ stores a value row with a null value; any other text is stored as
			// written.
			if (t0 == "$")
				{
				AddSVValueRow(svAddr, null);
				}
			else
				{
				AddSVValueRow(svAddr, t0);
				}


			}
		}


	//======================================
	///
	//======================================
	static StateVariable	LookupSV(IPresetParser pp, UInt32 objAddr, UInt16 SVID)
		{
		var node = pp as Node;
		StateVariable sv = null;

		// Address 0 names the node manager's own state variables; any other address is an object
		// on the node's first virtual device.
		if (objAddr == 0)
			{
			sv = node.NodeManager.StateVariables[SVID];
			}
		else
			{
			var vd = node.VirtualDevices[0];
			sv = vd.Objects[objAddr].StateVariables[SVID];
			}
		
		return sv;
		}

	#endregion


	//=========================================
	#region --- Callbacks ---

	//=========================================
	void	Close_Click(object sender, RoutedEventArgs e)
		{
		Close();
		}

	#endregion



	}	// End of Class  PresetParserDialog
}	// End of Namespace
