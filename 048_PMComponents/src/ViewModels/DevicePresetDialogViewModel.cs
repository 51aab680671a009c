/*
 * Drives a dialog that stores or recalls one preset slot across several devices at once.
 * Initialize must run before SetDevices, because SetDevices adds to the Devices list that
 * Initialize creates. SetDevices keeps only devices that implement IPresetParser, offers one combo
 * item per slot that no device has locked, up to the shortest preset-name list but no more than
 * 100 slots, and preselects the slot matching the most common current preset. ProcessOK either
 * stores the name and color to the chosen slot on every device, or recalls that slot after a Yes
 * confirmation, and then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Controls;
using Utilities;

namespace PMComponents.ViewModels
{
	public class DevicePresetDialogViewModel : Screen, IDevicePresetDialogViewModel, IDisposable
	{
		private List<IPresetParser> Devices { get; set; }
		private List<DeviceNameHolder> _deviceNameHolders;
		private bool _isStoreDialog;
		private SlotColor _currentColor;
		private List<ComboBoxItem> _slotItems = new List<ComboBoxItem>();
		private ComboBoxItem _selectedSlot;
		private string _presetName;
		private string _info;

		public bool IsStoreDialog
		{
			get { return _isStoreDialog; }
			set
			{
				_isStoreDialog = value;
				NotifyOfPropertyChange(()=>IsStoreDialog);
			}
		}

		public SlotColor CurrentColor
		{
			get { return _currentColor; }
			set
			{
				_currentColor = value;
				NotifyOfPropertyChange(() => CurrentColor);
			}
		}

		public List<ComboBoxItem> SlotItems
		{
			get 
			{ 
				return _slotItems; 
			}
			set
			{
				_slotItems = value;
				NotifyOfPropertyChange(()=>SlotItems);
			}
		}

		public ComboBoxItem SelectedSlot
		{
			get { return _selectedSlot; }
			set
			{
				_selectedSlot = value;
				NotifyOfPropertyChange(()=>SelectedSlot);
				// Selecting a slot copies its label, such as "3: Intro", into PresetName;
				// ProcessOK strips that prefix before storing.
				if (_selectedSlot != null && _selectedSlot.Content != null)
				{
					PresetName = _selectedSlot.Content as string;
				}
			}
		}

		public string PresetName
		{
			get { return _presetName; }
			set
			{
				_presetName = value;
				NotifyOfPropertyChange(() => PresetName);
			}
		}

		public string Info
		{
			get { return _info; }
			set
			{
				_info = value;
				NotifyOfPropertyChange(()=>Info);
			}
		}

		public void Initialize(bool isStoreDialog)
		{
			IsStoreDialog = isStoreDialog;
			// Cleared in place, so the list object bound to the view is kept.
			_slotItems.Clear();
			Devices = new List<IPresetParser>();
			CurrentColor = SlotColor.Blue;
		}

		public void SetDevices(List<IVenueDevice> devices)
		{
			_deviceNameHolders = new List<DeviceNameHolder>();
			var presets = new List<ushort>();
			// Starting at 100 caps the slot count: devices with 128, 64 and 80 names give 64
			// slots, while devices with 150 names give 100.
			var minPresets = 100;
			foreach (var device in devices)
			{
				var preset = device as IPresetParser;
				if (preset != null)
				{
					Devices.Add(preset);
					var presetNames = new DeviceNameHolder 
					{ 
						Node = preset, 
						SlotNames = preset.GetPresetNames()
					};
					_deviceNameHolders.Add(presetNames);
					if(presetNames.SlotNames.Length < minPresets)
					{
						minPresets = presetNames.SlotNames.Length;
					}

					presets.Add(preset.CurrentPresetNumber);
				}
			}

			for (int idx = 0; idx < minPresets; idx++)
			{
				// Slot numbers are 1-based, so idx 0 is slot 1, and a slot is offered only when no
				// device reports it locked.
				if (!Devices.Any(dev => dev.PresetIsLocked((ushort)(idx + 1))))
				{
					var item = new ComboBoxItem();
					var presetNr = (ushort)(idx + 1);
                    var mostCommon = MostCommonName(idx);
                    // For slot 3 with most common name "Intro" the label becomes "3: Intro"; a
                    // name already reading "3: Intro" is kept as is.
                    item.Content = mostCommon.StartsWith(presetNr + ":") ? mostCommon : $"{presetNr}: {mostCommon}";
					item.Tag = presetNr;
					SlotItems.Add(item);
				}
			}

			NotifyOfPropertyChange(()=>SlotItems);
            Info = string.Format("{0} devices", Devices.Count);

			// find most common preset:
			ushort mostCommonPreset = presets.GroupBy(i => i).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
			if (mostCommonPreset >= minPresets)
			{
				// With 10 slots, a most common preset of 10 or 12 becomes 9.
				mostCommonPreset = (ushort)(minPresets - 1);
			}
			// Falls back to the first listed slot when no item has that tag, for example when the
			// preset is 0 or its slot is locked.
			var comboItem = SlotItems.FirstOrDefault(s => (ushort)s.Tag == mostCommonPreset) ?? SlotItems[0];
			SelectedSlot = comboItem;
		}

        public void presetName_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var presetDialog = new OnScreenKeypad(PresetName, true);
            if (presetDialog.ShowDialog() == true)
            {
                PresetName = presetDialog.Value;
            }
        }

		public void ProcessOK()
		{
			// Tag holds the 1-based slot number as a boxed ushort, set in SetDevices.
			var presetNr = (ushort)SelectedSlot.Tag;
		    
		    if (IsStoreDialog)
		    {
		        byte colorNr = (byte) CurrentColor;

                // Strips the "n: " prefix that the slot label adds. The colon is skipped, and one
                // following space if present. For slot 12 and the name "12: Main", the result is "Main".
                if (PresetName != null && PresetName.Length > presetNr.ToString().Length && PresetName.StartsWith(presetNr + ":"))
                {
                    // remove slot name from the supplied name:
                    var rest = PresetName.Substring(presetNr.ToString().Length + 1);
                    PresetName = rest.StartsWith(" ") ? rest.Substring(1) : rest;
                }

                Devices.ForEach(dev =>
                {
                    dev.StorePreset(presetNr, PresetName);

                    ushort idx = (ushort)(presetNr - 1);
                    // UpdateColorFromPM takes a 0-based index, so slot 12 is sent as 11.
                    dev.UpdateColorFromPM(idx, colorNr);
                });
            }
		    else
		    {
		        var reply = string.Format(
                    "PM will now recall selected preset {0} on {1} devices, " +
                    "this should only be used in rare backup situations, " +
                    "presets may not be compatible with PM data and could lead to undesirable results." +
                    " Do you wish to proceed?",
                    presetNr,
                    Devices.Count);

                var message = WPFMessageBox.Show("Recall Device Presets", reply, WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Question);
                // Any answer other than Yes returns without closing, leaving the dialog open.
                if (message != WPFMessageBoxResult.Yes)
		        {
		            return;
		        }
                Devices.ForEach(dev =>
                {
                    dev.RecallPresetFromPM(presetNr);
                });
            }

			// Reached only after a store, or after a confirmed recall.
			TryClose();
		}

		public void Cancel()
		{
			TryClose();
		}

		public void Dispose()
		{
			// Dispose releases only the cached name lists; Devices and SlotItems are left as they
			// are.
			if (_deviceNameHolders != null)
			{
				_deviceNameHolders.Clear();
				_deviceNameHolders = null;
			}
		}

		protected override void OnViewLoaded(object view)
		{
			DisplayName = "Device Presets";
			base.OnViewLoaded(view);
		}

		/// <summary>
		/// Pairs a device with the slot names it reported, read by MostCommonName.
		/// </summary>
		class DeviceNameHolder
		{
			public IPresetParser Node { get; set; }
			public string[] SlotNames { get; set; }
		}

		private string MostCommonName(int idx)
		{
			var names = new List<string>();
			// Indexing is in range because SetDevices only passes idx below the shortest SlotNames
			// length.
			_deviceNameHolders.ForEach(dd => names.Add(dd.SlotNames[idx]));

			// Among names with equal counts, the one from the earliest device wins.
			return names.GroupBy(i => i).OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
		}

	}
}
