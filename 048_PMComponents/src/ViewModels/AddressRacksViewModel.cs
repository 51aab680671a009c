/*
 * Runs a dialog where the user picks starting amplifier rack addresses for up to four house
 * orientations: left, right, centre and none. Initialize stores the rack information and decides
 * from the container view models which orientations to offer. It then asks NodeCollectionManager
 * for free address blocks to seed their start values. Setting a start address recomputes that
 * orientation's end address and address list, moves the block down if it would pass MaxValue, and
 * revalidates all lists, filling up to three error texts. Initialize must run before any start
 * address is set, since the setters read the rack information and the range lists. UpdateRackInfo
 * writes the starts back into the shared rack information object and closes, while DiscardChanges
 * closes and marks the operation cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using TELTANEX.VALRIBEX.Storage;

using PMPI = PMComponents.Interfaces; // Alias

namespace PMComponents.ViewModels
{
    //-------------------------------------------------------------------------
    // Class:				AddressRacksViewModel
    // Base Class:		Screen
    // Interface:			IAddressRacksViewModel
    // Description:		UI for setting amplifier racks.
    //-------------------------------------------------------------------------
    public class AddressRacksViewModel : Screen, PMPI.IAddressRacksViewModel
    {
        /// <summary>
        /// Win32 calls used in OnViewLoaded to read and rewrite the window style bits.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int value);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Win32 index of a window's style value, and the style bit that gives a window its title
        /// bar system menu and close button.
        /// </summary>
        const int GWL_STYLE = -16, WS_SYSMENU = 0x80000;
        /// <summary>
        /// Validation failure kinds collected by AreValidAddresses; each maps to one message in
        /// AssignErrorTexts, so at most three distinct messages exist.
        /// </summary>
        private enum Error
        {
            MaxAddressExceeded,
            AddressOverlap,
            AddressConflict,
        }

        #region Members
        /// <summary>
        /// The rack information passed to Initialize; UpdateRackInfo and DiscardChanges write into
        /// this same object, so the caller sees the result on its own instance.
        /// </summary>
        private PMPI.IPMRackAddressInformation _associatedAddressRacksInfo;
        /// <summary>
        /// Sum of all four amplifier counts, used as the size of the first block request in
        /// InitializeSpinnerValues.
        /// </summary>
        private int _totalSpeakerCount;

        /// <summary>
        /// Which orientations the dialog offers; they decide which start addresses
        /// InitializeSpinnerValues seeds from free blocks.
        /// </summary>
        private bool _isCentrOrientation;
        private bool _isRightOrientation;
        private bool _isLeftOrientation;
        private bool _isNoOrientation;

        /// <summary>
        /// Start and end addresses are doubles; they are truncated to int for the range lists and
        /// to ushort when written back.
        /// </summary>
        private double _houseLeftStartAddress;
        private double _houseRightStartAddress;
        private double _houseCenterStartAddress;
        private double _houseNoneStartAddress;

        private double _houseLeftEndAddress;
        private double _houseRightEndAddress;
        private double _houseCentreEndAddress;
        private double _houseNoneEndAddress;
        
        private string _errorText;
        private string _errorText2;
        private string _errorText3;

        /// <summary>
        /// Every address in each orientation's block, rebuilt by the end address setters and
        /// checked by AreValidAddresses for overlap, the maximum and node conflicts.
        /// </summary>
        private List<int> _leftRange;
        private List<int> _rightRange;
        private List<int> _centreRange;
        private List<int> _noneRange;

        /// <summary>
        /// Enables the update command; recomputed from AreValidAddresses each time a start address
        /// is set.
        /// </summary>
        private bool _canUpdateRackInfo;
        /// <summary>
        /// Read by the caller through IsOperationCanceled after the dialog closes: false after
        /// UpdateRackInfo, true after DiscardChanges.
        /// </summary>
        private bool _isOperationCanceled;
        private string _updateRackInfoButtonText = "Amplify";
        #endregion

        //
        // CANONICAL METHODS
        //
        #region Canonical Methods
        public AddressRacksViewModel()
        {
        }
        #endregion

        //
        // PUBLIC METHODS
        //
        #region IAddressRacksViewModel Members
        public void Initialize(PMPI.IPMRackAddressInformation rackInfo, List<PMPI.ICircuitableContainerViewModel> viewModels)
        {
            // Fields are set directly rather than through the properties, because the start
            // setters would read the rack information and range lists that are not set up yet.
            // Starting at 1 and ending at 0 leaves each range empty.
            _houseLeftStartAddress = _houseRightStartAddress = _houseCenterStartAddress = _houseNoneStartAddress = 1;
            _houseLeftEndAddress = _houseRightEndAddress = _houseCentreEndAddress = _houseNoneEndAddress = 0;
            // The lists and the rack information must exist before any property setter below runs,
            // since the end setters fill the lists and the start setters read the amplifier
            // counts.
            _leftRange = new List<int>();
            _rightRange = new List<int>();
            _centreRange = new List<int>();
            _noneRange = new List<int>();
            _associatedAddressRacksInfo = rackInfo;

            // Cleared through the properties so a repeated Initialize call starts again from no
            // orientation and the view is notified.
            IsLeftOrientation = IsRightOrientation = IsCentreOrientation = IsNoOrientation = false;
            // Without container view models only the no-orientation block is offered, and the
            // button reads Ok instead of Amplify.
            if (viewModels == null)
            {
                IsNoOrientation = true;
                UpdateRackInfoButtonText = "Ok";
            }
            else
            {
                CollectContainerOrientations(viewModels);
            }

            // All four counts are summed whether or not their orientation is offered.
            _totalSpeakerCount = _associatedAddressRacksInfo.HouseRightAmplifiersCount + _associatedAddressRacksInfo.HouseLeftAmplifiersCount + _associatedAddressRacksInfo.HouseCentreAmplifiersCount + _associatedAddressRacksInfo.HouseNoneAmplifiersCount;
            // Seeds the start of each offered orientation; each start setter also sets its end,
            // its range list and CanUpdateRackInfo.
            InitializeSpinnerValues();
            // This runs for every orientation, including those skipped by the spinner setup, whose
            // count is taken as 0. A count of 0 gives end = start - 1, for example 1 +
            // (0 - 1) = 0, and the range stays empty.
            HouseRightEndAddress = HouseRightStartAddress + (double)((IsRightOrientation ? _associatedAddressRacksInfo.HouseRightAmplifiersCount : 0) - 1);
            HouseLeftEndAddress = HouseLeftStartAddress + (double)((IsLeftOrientation ? _associatedAddressRacksInfo.HouseLeftAmplifiersCount : 0) - 1);
            HouseCentreEndAddress = HouseCentreStartAddress + (double)((IsCentreOrientation ? _associatedAddressRacksInfo.HouseCentreAmplifiersCount : 0) - 1);
            HouseNoneEndAddress = HouseNoneStartAddress + (double)((IsNoOrientation ? _associatedAddressRacksInfo.HouseNoneAmplifiersCount : 0) - 1);
        }
        #endregion

        #region Screen
        protected override void OnViewLoaded(object view)
        {
            // Runs once the view exists, so the window handle is available; Screen's own handling
            // follows.
            DisplayName = "Address Racks";

            // The view is expected to be a Window; its native handle is taken so its style can be
            // changed.
            IntPtr hwnd = new WindowInteropHelper(view as Window).Handle;
            // Clearing WS_SYSMENU removes the title bar close button, leading the user to
            // UpdateRackInfo or DiscardChanges, which set IsOperationCanceled.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            
            base.OnViewLoaded(view);
        }
        #endregion


        #region Properties
        public bool IsRightOrientation
        {
            get
            {
                return _isRightOrientation;
            }
            set
            {
                _isRightOrientation = value;
                NotifyOfPropertyChange(() => IsRightOrientation);
            }
        }

        public bool IsLeftOrientation
        {
            get
            {
                return _isLeftOrientation;
            }
            set
            {
                _isLeftOrientation = value;
                NotifyOfPropertyChange(() => IsLeftOrientation);
            }
        }

        public bool IsCentreOrientation
        {
            get
            {
                return _isCentrOrientation;
            }
            set
            {
                _isCentrOrientation = value;
                NotifyOfPropertyChange(() => IsCentreOrientation);
            }
        }

        public bool IsNoOrientation
        {
            get
            {
                return _isNoOrientation;
            }
            set
            {
                _isNoOrientation = value;
                NotifyOfPropertyChange(() => IsNoOrientation);
            }
        }

        public double HouseLeftStartAddress
        {
            get
            {
                return _houseLeftStartAddress;
            }
            set
            {
                // The end follows from the amplifier count: for example, start 100 with 8
                // amplifiers gives end 107. The end setter then rebuilds _leftRange from both
                // values.
                _houseLeftStartAddress = value;

                HouseLeftEndAddress = HouseLeftStartAddress + (double)_associatedAddressRacksInfo.HouseLeftAmplifiersCount - 1;
                // A block past MaxValue is moved down, not cut. Start 65530 with 10 amplifiers
                // gives end 65539, which is 5 over, so start becomes 65525 and end 65534. The
                // nested setter call recomputes the end as exactly MaxValue, so it does not shift
                // again.
                if (HouseLeftEndAddress > MaxValue)
                {
                    int amountOutsideRange = (int)HouseLeftEndAddress - MaxValue;
                    HouseLeftStartAddress -= amountOutsideRange;
                    HouseLeftEndAddress = MaxValue;
                    _houseLeftStartAddress = HouseLeftStartAddress;
                }

                // Validation runs after the range lists are current; a failure also fills the
                // error texts.
                CanUpdateRackInfo = AreValidAddresses();

                NotifyOfPropertyChange(() => HouseLeftStartAddress);
            }
        } 

        public double HouseLeftEndAddress
        {
            get
            {
                return _houseLeftEndAddress;
            }
            set
            {
                // Setting the end alone rebuilds the range list but does not rerun validation;
                // only the start setters update CanUpdateRackInfo.
                _houseLeftEndAddress = value;
                CalculateAddressRange(HouseLeftStartAddress, HouseLeftEndAddress, _leftRange);
                NotifyOfPropertyChange(() => HouseLeftEndAddress);
            } 
        }

        public double HouseRightStartAddress
        {
            get
            {
                return _houseRightStartAddress;
            }
            set
            {
                // Follows the same end, shift and validation steps as HouseLeftStartAddress, using
                // the right amplifier count and _rightRange.
                _houseRightStartAddress = value;

                HouseRightEndAddress = HouseRightStartAddress + (double)_associatedAddressRacksInfo.HouseRightAmplifiersCount - 1;
                if (HouseRightEndAddress > MaxValue)
                {
                    int amountOutsideRange = (int)HouseRightEndAddress - MaxValue;
                    HouseRightStartAddress -= amountOutsideRange;
                    HouseRightEndAddress = MaxValue;
                    _houseRightStartAddress = HouseRightStartAddress;
                }

                CanUpdateRackInfo = AreValidAddresses();

                NotifyOfPropertyChange(() => HouseRightStartAddress);
            }
        }

        public double HouseRightEndAddress
        {
            get
            {
                return _houseRightEndAddress;
            }
            set
            {
                _houseRightEndAddress = value;
                CalculateAddressRange(HouseRightStartAddress, HouseRightEndAddress, _rightRange);
                NotifyOfPropertyChange(() => HouseRightEndAddress);
            }
        }

        public double HouseCentreStartAddress
        {
            get
            {
                return _houseCenterStartAddress;
            }
            set
            {
                // Follows the same end, shift and validation steps as HouseLeftStartAddress, using
                // the centre amplifier count and _centreRange.
                _houseCenterStartAddress = value;

                HouseCentreEndAddress = HouseCentreStartAddress + (double)_associatedAddressRacksInfo.HouseCentreAmplifiersCount - 1;
                if (HouseCentreEndAddress > MaxValue)
                {
                    int amountOutsideRange = (int)HouseCentreEndAddress - MaxValue;
                    HouseCentreStartAddress -= amountOutsideRange;
                    HouseCentreEndAddress = MaxValue;
                    _houseCenterStartAddress = HouseCentreStartAddress;
                }

                CanUpdateRackInfo = AreValidAddresses();

                NotifyOfPropertyChange(() => HouseCentreStartAddress);
            }
        }

        public double HouseCentreEndAddress
        {
            get
            {
                return _houseCentreEndAddress;
            }
            set
            {
                _houseCentreEndAddress = value;
                CalculateAddressRange(HouseCentreStartAddress, HouseCentreEndAddress, _centreRange);
                NotifyOfPropertyChange(() => HouseCentreEndAddress);
            }
        }

        public double HouseNoneStartAddress
        {
            get
            {
                return _houseNoneStartAddress;
            }
            set
            {
                // Follows the same end, shift and validation steps as HouseLeftStartAddress, using
                // the none amplifier count and _noneRange.
                _houseNoneStartAddress = value;

                HouseNoneEndAddress = HouseNoneStartAddress + (double)_associatedAddressRacksInfo.HouseNoneAmplifiersCount - 1;
                if (HouseNoneEndAddress > MaxValue)
                {
                    int amountOutsideRange = (int)HouseNoneEndAddress - MaxValue;
                    HouseNoneStartAddress -= amountOutsideRange;
                    HouseNoneEndAddress = MaxValue;
                    _houseNoneStartAddress = HouseNoneStartAddress;
                }

                CanUpdateRackInfo = AreValidAddresses();

                NotifyOfPropertyChange(() => HouseNoneStartAddress);
            }
        } 

        public double HouseNoneEndAddress
        {
            get
            {
                return _houseNoneEndAddress;
            }
            set
            {
                _houseNoneEndAddress = value;
                CalculateAddressRange(HouseNoneStartAddress, HouseNoneEndAddress, _noneRange);
                NotifyOfPropertyChange(() => HouseNoneEndAddress);
            } 
        }

        /// <summary>
        /// Highest address accepted, one below ushort.MaxValue; the start setters keep each end at
        /// or below it.
        /// </summary>
        public int MaxValue
        {
            get
            {
                return 65534;
            }
        }

        /// <summary>
        /// Three message slots for the view, filled in order by AssignErrorTexts.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return _errorText;
            }
            private set
            {
                _errorText = value;
                NotifyOfPropertyChange(() => ErrorText);
            }
        }

        public string ErrorText2
        {
            get
            {
                return _errorText2;
            }
            private set
            {
                _errorText2 = value;
                NotifyOfPropertyChange(() => ErrorText2);
            }
        }

        public string ErrorText3
        {
            get
            {
                return _errorText3;
            }
            private set
            {
                _errorText3 = value;
                NotifyOfPropertyChange(() => ErrorText3);
            }
        }

        public bool CanUpdateRackInfo
        {
            get
            {
                return _canUpdateRackInfo;
            }
            set
            {
                _canUpdateRackInfo = value;
                NotifyOfPropertyChange(() => CanUpdateRackInfo);
            }
        }

        /// <summary>
        /// Read-only for callers; set only by the two commands.
        /// </summary>
        public bool IsOperationCanceled
        {
            get
            {
                return _isOperationCanceled;
            }
        }

        /// <summary>
        /// Amplify by default; Initialize switches it to Ok when no container view models are
        /// given.
        /// </summary>
        public string UpdateRackInfoButtonText
        {
            get
            {
                return _updateRackInfoButtonText;
            }
            set
            {
                _updateRackInfoButtonText = value;
                NotifyOfPropertyChange(() => UpdateRackInfoButtonText);
            }
        }

        public PMPI.IPMRackAddressInformation AssociatedRackAddressInfo
        {
            get
            {
                return _associatedAddressRacksInfo;
            }
        }
        #endregion

        #region Commands
        public void UpdateRackInfo()
        {
            // Only the start addresses are stored, truncated to ushort; the end of each block
            // follows from the amplifier count already held in the same object.
            _associatedAddressRacksInfo.HouseLeftAddress = (ushort)HouseLeftStartAddress;
            _associatedAddressRacksInfo.HouseRightAddress = (ushort)HouseRightStartAddress;
            _associatedAddressRacksInfo.HouseCentreAddress = (ushort)HouseCentreStartAddress;
            _associatedAddressRacksInfo.HouseNoneAddress = (ushort)HouseNoneStartAddress;
            // Marks the stored addresses as chosen and clears the cancel flag before closing, so
            // the caller can read both after the dialog ends.
            _associatedAddressRacksInfo.IsAddressSpecified = true;
            _isOperationCanceled = false;
            TryClose();
        }

        public void DiscardChanges()
        {
            // Leaves the address fields untouched but marks them as not chosen and the operation
            // as cancelled.
            _associatedAddressRacksInfo.IsAddressSpecified = false;
            _isOperationCanceled = true;
            TryClose();
        }
        #endregion

        //
        // PRIVATE METHODS
        //
        #region Private Methods
        private void CollectContainerOrientations(List<PMPI.ICircuitableContainerViewModel> viewModels)
        {
            // Starts from the given view models and appends each of their aliased view models
            // once; aliases of aliases are not followed.
            var consolidatedViewModelList = new List<PMPI.ICircuitableContainerViewModel>();
            consolidatedViewModelList.AddRange(viewModels);

            foreach (PMPI.ICircuitableContainerViewModel vm in viewModels)
            {
                var aliases = vm.GetAliasedViewModels();

                foreach (PMPI.ICircuitableContainerViewModel aliasedVM in aliases)
                {
                    // Contains uses equality, so an alias already in the list, whether as a given
                    // model or from another alias, is not added twice.
                    if (!consolidatedViewModelList.Contains(aliasedVM))
                    {
                        consolidatedViewModelList.Add(aliasedVM);
                    }
                }
            }
            
            // Only containers with passive devices, a circuit grid and an unassociated bandpass
            // mark an orientation. Flags are only turned on here, never off, relying on Initialize
            // having cleared them.
            foreach (var viewModel in consolidatedViewModelList)
            {
                if (!viewModel.ContainsPassiveDevices)
                    continue;

                var grid = viewModel.CircuitGridModel;
                if (grid == null)
                    continue;

                if (!grid.HasUnassociatedBandpass)
                    continue;

                // A grid marks its orientation only if the rack information has amplifiers for it;
                // otherwise that grid marks nothing.
                if (grid.AssociatedRackOrientation == HouseOrientation.Left && _associatedAddressRacksInfo.HouseLeftAmplifiersCount > 0)
                {
                    IsLeftOrientation = true;
                }
                else if (grid.AssociatedRackOrientation == HouseOrientation.Right && _associatedAddressRacksInfo.HouseRightAmplifiersCount > 0)
                {
                    IsRightOrientation = true;
                }
                else if (grid.AssociatedRackOrientation == HouseOrientation.Center && _associatedAddressRacksInfo.HouseCentreAmplifiersCount > 0)
                {
                    IsCentreOrientation = true;
                }
                else if (grid.AssociatedRackOrientation == HouseOrientation.None && _associatedAddressRacksInfo.HouseNoneAmplifiersCount > 0)
                {
                    IsNoOrientation = true;
                }
            }
        }

        private void InitializeSpinnerValues()
        {
            // Requests one block sized for every amplifier, starting the search at address 1.
            ushort endAddress = 1;
            NodeCollectionManager.Instance.GetNewNodeAddrBlock(false, ref endAddress, (ushort)_totalSpeakerCount, 1, AddressDirection.INCREASING);

            // The locals go to GetHouseLocationStartAddress in the opposite order of its parameter
            // names, so this startAddress receives each block's end and carries it into the next
            // call. With 4 left and 3 right amplifiers and no block moved by the manager, left
            // gets 1 to 4 and right gets 5 to 7.
            ushort startAddress = 0;
            // Orientations are seeded in the order left, right, centre, none, each block starting
            // after the one before it.
            if (IsLeftOrientation)
            {
                HouseLeftStartAddress = GetHouseLocationStartAddress(ref startAddress, ref endAddress, _associatedAddressRacksInfo.HouseLeftAmplifiersCount);
            }
            if (IsRightOrientation)
            {
                HouseRightStartAddress = GetHouseLocationStartAddress(ref startAddress, ref endAddress, _associatedAddressRacksInfo.HouseRightAmplifiersCount);
            }
            if (IsCentreOrientation)
            {
                HouseCentreStartAddress = GetHouseLocationStartAddress(ref startAddress, ref endAddress, _associatedAddressRacksInfo.HouseCentreAmplifiersCount);
            }
            if (IsNoOrientation)
            {
                HouseNoneStartAddress = GetHouseLocationStartAddress(ref startAddress, ref endAddress, _associatedAddressRacksInfo.HouseNoneAmplifiersCount);
            }
        }

        private double GetHouseLocationStartAddress(ref ushort endAddress, ref ushort startAddress, int ampCount)
        {
            // Passes one past the previous end to the node manager as the candidate start for
            // ampCount addresses. The start that comes back through ref is used, and the end is
            // derived from it.
            startAddress = (ushort)(endAddress + 1);
            NodeCollectionManager.Instance.GetNewNodeAddrBlock(false, ref startAddress, (ushort)ampCount, 1, AddressDirection.INCREASING);
            // The end written back through ref is what lets the next call begin past this block.
            endAddress = (ushort)(startAddress + ampCount - 1);
            return startAddress;
        }
      
        /// <summary>
        /// Refills range with every whole address from the truncated start through the end. Start 5
        /// and end 7 give 5, 6, 7, and an end below the start leaves the list empty.
        /// </summary>
        private void CalculateAddressRange(double startAddress, double endAddress, List<int> range)
        {
            range.Clear();
            for (int i = (int)startAddress; i <= endAddress; ++i)
            {
                range.Add(i);
            }
        }

        /// <summary>
        /// NodeCollectionManager checks ushort addresses, so each int address is cast down.
        /// </summary>
        private List<ushort> ConvertIntListToUshortList(IEnumerable<int> addrList)
        {
            return (from addr in addrList select (ushort)addr).ToList();
        }

        private bool AreValidAddresses()
        {
            
            // Overlap is checked left against the other three, right against centre and none, and
            // centre against none, which covers every pair once. Each offending address adds an
            // error, and duplicates are removed below.
            List<Error> errors = new List<Error>();

            foreach(int i in _leftRange)
            {
                if (i > MaxValue)
                {
                    errors.Add(Error.MaxAddressExceeded);
                }
                if(_rightRange.Contains(i) || _centreRange.Contains(i) || _noneRange.Contains(i))
                {
                    errors.Add(Error.AddressOverlap);
                }
            }

            foreach (int i in _rightRange)
            {
                if (i > MaxValue)
                {
                    errors.Add(Error.MaxAddressExceeded);
                }
                if (_centreRange.Contains(i) || _noneRange.Contains(i))
                {
                    errors.Add(Error.AddressOverlap);
                }
            }

            foreach (int i in _centreRange)
            {
                if (i > MaxValue)
                {
                    errors.Add(Error.MaxAddressExceeded);
                }

                if(_noneRange.Contains(i))
                {
                    errors.Add(Error.AddressOverlap);
                }
            }

            // Each list is passed to NodeCollectionManager's conflict check; any true result adds
            // a single AddressConflict.
            if(NodeCollectionManager.Instance.DoesAddressConflictExist(ConvertIntListToUshortList(_leftRange)) || 
                NodeCollectionManager.Instance.DoesAddressConflictExist(ConvertIntListToUshortList(_rightRange)) ||
                NodeCollectionManager.Instance.DoesAddressConflictExist(ConvertIntListToUshortList(_centreRange)) ||
                NodeCollectionManager.Instance.DoesAddressConflictExist(ConvertIntListToUshortList(_noneRange)))
            {
                errors.Add(Error.AddressConflict);
            }

            // After Distinct at most one of each kind is left, so no more than three messages are
            // produced.
            errors = errors.Distinct().ToList();

            // Returns true only when no check found a problem.
            if (errors.Count > 0)
            {
                AssignErrorTexts(errors);
                return false;
            }
            else
            {
                return true;
            }
        }
        
        private void AssignErrorTexts(IEnumerable<Error> errors)
        {
            // With MaxValue 65534 this reads "Maximum address of 65534 exceeded."
            string maxAddressFailureMsg = $"Maximum address of {MaxValue} exceeded.";

            // All three slots are cleared first so a slot not used this time does not keep an
            // earlier message.
            ErrorText = ErrorText2 = ErrorText3 = null;
            var messages = new List<string>();
            foreach(var error in errors)
            {
                switch(error)
                {
                    case Error.MaxAddressExceeded:
                        messages.Add(maxAddressFailureMsg);
                        break;
                    case Error.AddressOverlap:
                        messages.Add("Device ranges overlap.");
                        break;
                    case Error.AddressConflict:
                        messages.Add("Conflicting address with existing venue device.");
                        break;
                }
            }

            // Messages fill the slots in the order the errors arrive; with all three kinds
            // present, every slot is used.
            if (messages.Count > 0)
            {
                ErrorText = messages[0];
            }
            if (messages.Count > 1)
            {
                ErrorText2 = messages[1];
            }
            if (messages.Count == 3)
            {
                ErrorText3 = messages[2];
            }
        }
        #endregion
    }
}
