/*
 * Turns products dropped from the toolbox into devices inside speaker arrays or racks, and copies
 * devices between arrays. Node addresses come either from a start address the user types in, when
 * the preference SpecifyHiQnetAddOnAutoAmp is set, or from the model's pool of new addresses.
 * AddSpeakersFromToolBox is the main path: it picks a container type, may ask for addresses,
 * builds the collection model and view model, and calls AddSpeakersToContainers. That method
 * creates the devices through ParallelCreateDevices, which calls CreateProduct, and then adds them
 * one by one. Circuit defaults are then set or reset on every linked array from the speaker
 * preferences, while CopyDevicesToArray copies them from the source array instead.
 */
namespace Venue.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Foundation;
    using Foundation.Extensions;
    using Foundation.Interfaces;

    using TELTANEX.VALRIBEX.Storage;

    using PMComponents.ViewModels;

    using Utilities;
    using Utilities.ViewModels;

    /// <summary>
    /// Defines the PMVenueViewModel type.
    /// </summary>
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel
    {
        /// <summary>
        /// Only builds the list of devices to create and creates none of them. It returns null when
        /// the user cancels the address dialog, so callers must handle a null list as well as an
        /// empty one.
        /// </summary>
        public List<DeviceToCreate> CreationofParallelDevices(IProductInfo productInfo, QuantityItem<IProductInfo> actualItem, IPMSupportOptions pmSupportPref, bool isVRack = false)
        {
            // Composite products and virtual racks always yield exactly three entries, whatever
            // the quantity; for example isVRack with Quantity 5 gives three. The loop below reads
            // ProductInfo.ChildDevices[i] for i from 0 to 2, so a composite product needs at least
            // three child class names.
            int totalDeviceToCreate = productInfo.IsComposite || isVRack ? 3 : actualItem.Quantity;
            bool hasChildDevices = productInfo.IsComposite;

            //// check the user entered addresses which house none amplifiers
            ushort userEnteredAddress = 0;
            IPMPreferences pmPref = null;
            if (pmSupportPref != null)
            {
                pmPref = pmSupportPref.Prefs as IPMPreferences;
                // For Rack containers the dialog asks for as many addresses as devices will be
                // created; otherwise it asks for the item quantity.
                int numofnodes = productInfo.ContainerType == DeviceContainerType.Rack ? totalDeviceToCreate : actualItem.Quantity;
                if (pmPref != null && pmPref.SpecifyHiQnetAddOnAutoAmp)
                {
                    if (!this.GetUserAddressing(numofnodes, ref userEnteredAddress))
                    {
                        return null;
                    }
                }
            }

            var deviceToCreateList = new List<DeviceToCreate>();
            // Pool addresses are fetched before the loop under the original product name, even
            // when user-entered addresses will be used instead.
            List<ushort> nodesArr = _model.GetNewNodeAddresses(actualItem.Data.ProductName, totalDeviceToCreate);      
            for (int i = 0; i < totalDeviceToCreate; i++)
            {
                var deviceToCreateObj = new DeviceToCreate();
                if (hasChildDevices)
                {
                    // Each child replaces actualItem, so the names set below come from the child;
                    // if the lookup fails, the previous actualItem (the earlier child or the
                    // original item) is reused.
                    IProductInfo newProductInfo = _prodInfo.GetProdInfoFromClassName(productInfo.ChildDevices[i]);
                    if (newProductInfo != null)
                    {
                        actualItem = new QuantityItem<IProductInfo>(newProductInfo);
                    }
                }
                if (pmPref != null && pmPref.SpecifyHiQnetAddOnAutoAmp)
                {
                    // Addresses are consecutive from the user's start: a start of 100 gives 100,
                    // 101 and 102 for three devices. The ushort cast wraps past 65535.
                    deviceToCreateObj.id = (ushort)(userEnteredAddress + i);
                }
                else
                {
                    // Assumes GetNewNodeAddresses returned at least totalDeviceToCreate addresses.
                    deviceToCreateObj.id = nodesArr[i];
                }
                
                deviceToCreateObj.productName = actualItem.Data.ProductName;
                deviceToCreateObj.Name = actualItem.Data.ProductName;
                deviceToCreateList.Add(deviceToCreateObj);
            }
            return deviceToCreateList;
        }

        /// <summary>
        /// Tints the GoOnline ribbon button semi-transparent green (alpha 125) while in Online or
        /// SEMOnline mode and clears it to transparent otherwise. Nothing happens if the button or
        /// its border cannot be found.
        /// </summary>
        private void SetGoOnlineBackGround()
        {
            var viewButton = _composer.FindControl(RibbonTabs.Start, RibbonGroups.Online, "GoOnline") as Infragistics.Windows.Ribbon.RadioButtonTool;
            if (null != viewButton)
            {
                System.Windows.Controls.Border border;
                // Only the first Border found is checked; if its name is not "Border", the
                // background is left as it is.
                if (viewButton.VisualTree().TryFindChild(out border) && border.Name.Equals("Border"))
                {
                    if (_stateMachine.IsInMode(PMPreShowWorkflow.Online) || _stateMachine.IsInMode(PMPreShowWorkflow.SEMOnline))
                    {
                        border.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(125, 0, 255, 0));
                    }
                    else
                    {
                        border.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a toolbox drop of speakers to an array and hands the created view model back
        /// through collectionViewModel. It returns false when a dialog is cancelled, no view model
        /// can be made, adding fails, or the result is not a CircuitableGriddedNodeCollection.
        /// </summary>
        private bool AddSpeakersFromToolBox(IProductInfo productInfo, IList<IVenueObject> collectionViewModelList, Point dropPoint, IVenueElementKey key, IVenueElementKey containerKey, QuantityItem<IProductInfo> actualItem, ref IDeviceCreationSettings creationSettings, bool suppressReAdrressing, IPMSupportOptions pmSupportPref, ref ICollectionViewModel collectionViewModel, bool addSpeakersToEmptyArrayFromLAC)
        {
            ushort userEnteredAddress = 0;
            // SpeakerContainers is shared state on the factory, read again below. A value of None
            // together with an empty list marks the first speaker dropped.
            _collectionFactory.SpeakerContainers = GetModelContainer(NodeCollectionManager.Instance.GetByElementKey(containerKey) as INodeCollection);
            bool useSpeakerContainersArray = false;
            string arrayName = null;

            //// Create a container if is first speaker that is being added.
            if (collectionViewModelList != null && collectionViewModelList.Count == 0 && _collectionFactory.SpeakerContainers == SpeakerContainers.None)
            {
                // VTX M series and W218N_V2 go into an all-speaker container and generic or AE
                // compact products into a rack. Anything else asks the user.
                SpeakerModel speakerModel = new SpeakerModel(productInfo.ProductName);

                ////If it is an all speaker container
                if (speakerModel.IsVTX_MSeries || speakerModel.Model == TELTANEX.VALRIBEX.Storage.Model.W218N_V2)
                {
                    _collectionFactory.SpeakerContainers = SpeakerContainers.AllSpeakerContainer;
                }
                //// If it is not a speaker or VTX M series speaker or not a W218N, display the dialog to get the type of container
                else if (productInfo.IsGeneric || speakerModel.IsAE_CompactSeries)
                {
                    _collectionFactory.SpeakerContainers = SpeakerContainers.Rack;
                }
                else
                {
                    this._addContainerVM.SetSpeakers(actualItem.Quantity, productInfo);
                    // Returns without adding anything if no container can be chosen or the dialog
                    // result is not true, which includes false and null.
                    if (!this._addContainerVM.CanSelectContainers ||
                        this._windowGovernor.ShowDialog(this._addContainerVM) != true)
                    {
                        return false;
                    }

                    _collectionFactory.SpeakerContainers = this._addContainerVM.SelectedContainer;
                }

                // The new array is named after the enum description followed by " 1", so a
                // description D gives "D 1".
                arrayName = EnumHelpers.GetDescription(_collectionFactory.SpeakerContainers);
                if (arrayName != null)
                {
                    arrayName += " 1";
                }

                // Marks that a master grouping template must be created for the new array once its
                // view model exists.
                useSpeakerContainersArray = true;
            }

            // pmSupportPref is dereferenced here without a null check, so this path requires it to
            // be non-null.
            var pmPrefContainer = pmSupportPref.Prefs as IPMPreferences;
            if (!suppressReAdrressing && new SpeakerModel(productInfo.ProductName).IsPoweredSpeaker && pmPrefContainer != null && pmPrefContainer.SpecifyHiQnetAddOnAutoAmp)
            {
                // Stays 1 when the container is not a CircuitableGriddedNodeCollection. Otherwise
                // the dialog asks for one address per speaker in every linked array: 3 linked
                // arrays with Quantity 4 ask for 12.
                int arrayCount = 1;
                IVenueItem venueItem = NodeCollectionManager.Instance.GetByElementKey(containerKey);
                if (venueItem != null)
                {
                    var circultedObj = venueItem as CircuitableGriddedNodeCollection;
                    if (circultedObj != null)
                    {
                        var linkedArrays = circultedObj.GetLinkedArrays(true);
                        arrayCount = linkedArrays.Count;
                    }
                }

                int speakerCount = arrayCount * actualItem.Quantity;
                if (!this.GetUserAddressing(speakerCount, ref userEnteredAddress))
                {
                    return false;
                }
                // AddSpeakersToContainers reads this start address to number the powered speakers
                // it creates.
                actualItem.StartNodeAddress = userEnteredAddress;
            }

            //// Create the array and array vm
            //// Use the array to add the speakers to the array
            //// This replaces using the collectionViewModel as we use the array to create the vm's
            INodeCollection collectionModel = this.CollectionModel(containerKey, productInfo.ContainerType, key, arrayName, dropPoint);
            collectionViewModel = CollectionViewModel(containerKey, collectionModel, dropPoint);

            if (collectionViewModel == null)
            {
                return false;
            }

            // Must be evaluated before AddSpeakersToContainers runs, because it tests whether the
            // view model is still empty, and adding the speakers fills it.
            bool canInitializeDefaultValuesOfSpeakerArray = this.CanInitializeDefaultValuesOfSpeakerArray(suppressReAdrressing, collectionViewModel, addSpeakersToEmptyArrayFromLAC);
            if (useSpeakerContainersArray)
            {
                // The master template is named after the collection model, and the new view
                // model's key is registered as its child.
                var master = PMComponents.ViewModels.GroupingToolboxViewModel.AddMasterTemplate(collectionModel.Name);
                var template = PMComponents.ViewModels.GroupingToolboxViewModel.GetTemplate(master.GuidId);
                template.ArrayChildrenKeys.Add(collectionViewModel.Key);
            }

            if (!this.AddSpeakersToContainers(productInfo, ref dropPoint, containerKey, actualItem, ref creationSettings, collectionModel, collectionViewModel))
            {
                return false;
            }

            this.NotifyRibbonButtons();
            var speakerArray = collectionModel as CircuitableGriddedNodeCollection;
            // This check comes after the speakers have already been added, so a false result here
            // does not undo them.
            if (speakerArray == null || speakerArray.GetLinkedArrays(true) == null)
            {
                return false;
            }

            if (canInitializeDefaultValuesOfSpeakerArray)
            {
                // On a drop from LAC into an empty array, any passive VTX_V20 device ends the
                // method here, before any default values are set.
                if (collectionViewModel.Items.Any(item => item is PassiveDeviceViewModel && ((PassiveDeviceViewModel)item).Name == VTX_V20_SPEAKER && addSpeakersToEmptyArrayFromLAC))
                {
                    return true;
                }

                // New arrays get full defaults. Existing arrays, below, only get their sub modes
                // reset for the dropped product.
                foreach (var linkedArray in speakerArray.GetLinkedArrays(true))
                {
                    this.InitializeDefaultValuesOfSpeakerArray(linkedArray);
                }
            }
            else
            {
                foreach (var linkedArray in speakerArray.GetLinkedArrays(true))
                {
                    this.ReInitializeDefaultValuesOfSpeakerArray(linkedArray, productInfo);
                }
            }

            return true;
        }

        /// <summary>
        /// Changes only the sub-mode settings, and only for S25, S28 and G28 product names. Other
        /// products, or the absence of speaker preferences, leave the array unchanged.
        /// </summary>
        private void ReInitializeDefaultValuesOfSpeakerArray(CircuitableGriddedNodeCollection cgnc, IProductInfo productInfo)
        {
            var ph = _prefContainer.Prefs as IHaveSpeakerPreferences;
            if (ph == null)
            {
                return;
            }

            string productType = productInfo.ProductName;
            switch (productType)
            {
                case VTX_S25_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeS25;
                    cgnc.SubwooferCircuitMode = BasicCircuitModes.Stereo;
                    break;

                case VTX_S28_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeS28;
                    break;

                case VTX_G28_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeG28;
                    break;
            }
        }

        private void InitializeDefaultValuesOfSpeakerArray(CircuitableGriddedNodeCollection cgnc)
        {
            // The rack template is set before the preference check, so it is applied even when
            // there are no speaker preferences.
            cgnc.RackTemplate = SpeakerArrayHelpers.GetDefaultRackForSpeakerArray(cgnc);

            var ph = _prefContainer.Prefs as IHaveSpeakerPreferences;
            if (ph == null)
            {
                return;
            }
            // The switch uses the array's own product name, not the dropped product's name. Names
            // without a matching case leave the circuit modes as they are.
            string productType = cgnc.ProductName;
            switch (productType)
            {
                case VTX_S25_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeS25;
                    cgnc.SubwooferCircuitMode = BasicCircuitModes.Stereo;
                    break;
                case VTX_S28_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeS28;
                    break;
                case VTX_G28_SPEAKER:
                    cgnc.SubMode = ph.DefaultAmpModeG28;
                    break;
                case VTX_V20_SPEAKER:
                    cgnc.TopBoxCircuitMode = BasicCircuitModes.Mono;
                    cgnc.VTX_V20Mode = ph.DefaultVTXV20Mode;
                    break;
                case VTX_A12_SPEAKER:
                case VTX_A12W_SPEAKER:
                case VTX_A8_SPEAKER:
                case VTX_A6_SPEAKER:
                    cgnc.TopBoxCircuitMode = BasicCircuitModes.Mono;
                    break;
                case VTX_B18_SPEAKER:
                case VTX_B15_SPEAKER:
                case VTX_F18S_SPEAKER:
                    cgnc.SubwooferCircuitMode = BasicCircuitModes.Stereo;
                    break;
                case VTX_B28_SPEAKER:
                case VTX_B35_SPEAKER:
                    cgnc.SubwooferCircuitMode = BasicCircuitModes.HighLow;
                    break;
                case VT4886_SPEAKER:
                    cgnc.TopBoxCircuitMode = BasicCircuitModes.Mono;
                    break;
                case DRADETIA_AC18_26:
                case DRADETIA_AC18_95:
                case DRADETIA_AC28_26:
                case DRADETIA_AC28_95:
                case DRADETIA_AC15:
                case DRADETIA_AC16:
                case DRADETIA_AC25:
                case DRADETIA_AC26:
                    cgnc.TopBoxCircuitMode = BasicCircuitModes.Stereo;
                    cgnc.UseSpareChannels = true;
                    cgnc.IsRotatated = false;
                    break;
                default:
                    break;
            }

            // The smallbox mode comes from the first speaker model of the first group, so the
            // array must hold at least one speaker model or the next line fails.
            SpeakerModel sm = cgnc.GNCSpeakerModels.FirstOrDefault().FirstOrDefault();

            // Only the VTX and VRX families set a smallbox mode.
            switch (sm.Family)
            {
                case TELTANEX.VALRIBEX.Storage.Family.VTX:
                    cgnc.SmallboxMode = ph.DefaultVTXMMode;
                    break;
                case TELTANEX.VALRIBEX.Storage.Family.VRX:
                    cgnc.SmallboxMode = ph.DefaultVRX900Mode;
                    break;
            }
        }

        /// <summary>
        /// A LAC drop into an empty array always initializes. Otherwise only an empty view model
        /// initializes, and not when re-addressing is suppressed. A null or non-empty view model
        /// never does.
        /// </summary>
        private bool CanInitializeDefaultValuesOfSpeakerArray(bool suppressReAdrressing, ICollectionViewModel collectionViewModel, bool addSpeakersToEmptyArrayFromLAC)
        {
            if (addSpeakersToEmptyArrayFromLAC)
            {
                return true;
            }
            else if (suppressReAdrressing && collectionViewModel != null && collectionViewModel.Items.Count() <= 0)
            {
                return false;
            }
            else if (collectionViewModel != null && collectionViewModel.Items.Count() <= 0)
            {
                return true;
            }
            return false;
        }

        private bool AddSpeakersToContainers(IProductInfo productInfo, ref Point dropPoint, IVenueElementKey containerKey, QuantityItem<IProductInfo> actualItem, ref IDeviceCreationSettings creationSettings, INodeCollection collectionModel, ICollectionViewModel collectionViewModel)
        {
            IPMPreferences pmPref = null;
            if (_prefContainer != null)
            {
                pmPref = _prefContainer.Prefs as IPMPreferences;
            }
            int quantity = actualItem.Quantity;
            // Quantity is set to 1 so that each AddProducts call below adds one device. It stays 1
            // after return, so callers see the change.
            actualItem.Quantity = 1;
            List<DeviceToCreate> deviceToCreateList = new List<DeviceToCreate>();
            ParallelCreateDevices parallelCreateDevicesHelper = null;
            int linkedArrayCount = 0;
            IVenueItem venueItem = NodeCollectionManager.Instance.GetByElementKey(containerKey);
            if (venueItem is CircuitableGriddedNodeCollection)
            {
                var grid = venueItem as CircuitableGriddedNodeCollection;
                var linkedArrays = grid.GetLinkedArrays(false);
                if (linkedArrays != null && linkedArrays.Count != 0)
                {
                    linkedArrayCount = linkedArrays.Count;
                }
            }

            // Devices for every array are created in one batch: quantity times (linked array count
            // plus one). A quantity of 4 with 2 linked arrays gives 12 devices.
            List<ushort> nodesArr = _model.GetNewNodeAddresses(productInfo.ProductName, (quantity * (linkedArrayCount + 1)));
            for (int i = 0; i < (quantity * (linkedArrayCount + 1)); i++)
            {
                var deviceToCreate = new DeviceToCreate();
                if (pmPref != null && pmPref.SpecifyHiQnetAddOnAutoAmp && new SpeakerModel(productInfo.ProductName).IsPoweredSpeaker)
                {
                    // Powered speakers with user addressing are numbered from StartNodeAddress +
                    // i; all others take pool addresses in order.
                    deviceToCreate.id = (ushort)(actualItem.StartNodeAddress + i);
                }
                else
                {
                    deviceToCreate.id = nodesArr[i];
                }

                deviceToCreate.productName = productInfo.ProductName;
                deviceToCreate.Name = actualItem.Data.ProductName;
                deviceToCreateList.Add(deviceToCreate);
            }

            parallelCreateDevicesHelper = new ParallelCreateDevices();
            // The devices are created in one batch before any are added. AddProducts then receives
            // the helper, so the loop below runs only after Complete returns.
            parallelCreateDevicesHelper.Start(deviceToCreateList, this.CreateProduct, (quantity * (linkedArrayCount + 1)), 1d);
            parallelCreateDevicesHelper.Complete();

            for (int i = 0; i < quantity; i++)
            {
                // The keys already present are captured first so that the devices added by this
                // pass can be told apart afterwards.
                var preexisting = collectionViewModel.Items.Select(c => c.Key).ToList();
                if (!collectionViewModel.AddProducts(actualItem, false, ref creationSettings, dropPoint.ToDrawingPoint(), parallelCreateDevicesHelper))
                {
                    // If any add fails, the whole collection view model is removed, including
                    // devices added by earlier passes.
                    this.Remove(collectionViewModel, true);
                    return false;
                }

                ushort addressOfLastAdded = 0;
                foreach (var virtualDevice in collectionViewModel.Items.Where(c => !preexisting.Contains(c.Key)))
                {
                    IVenueItem nd = collectionModel.GetByElementKey(virtualDevice.Key);
                    IVenueDevice ph = nd as IVenueDevice;
                    Node node = nd as Node;
                    if (node != null)
                    {
                        // The alias address is the node's address plus one, or 0 if that address
                        // already conflicts. For example, node 40 gives 41 unless 41 is taken.
                        addressOfLastAdded = (ushort)(node.Address + 1);
                        if (NodeCollectionManager.Instance.DoesAddressConflictExist(new List<ushort> { addressOfLastAdded }))
                        {
                            addressOfLastAdded = 0;
                        }
                    }
                    var collection = NodeCollectionManager.Instance.GetByElementKey(containerKey) as NodeCollection;
                    this.AddDeviceToAliases(ph, collection, addressOfLastAdded, parallelCreateDevicesHelper);
                }

                if (new SpeakerModel(productInfo.ProductName).IsPoweredSpeaker)
                {
                    // If the start address now conflicts, it is reset to 0 before the next pass.
                    if (NodeCollectionManager.Instance.DoesAddressConflictExist(new List<ushort> { actualItem.StartNodeAddress }))
                    {
                        actualItem.StartNodeAddress = 0;
                    }
                }
            }

            // Circuits are set from the distinct device locations, first on the main grid model
            // and then on each linked array.
            var ab = ((SpeakerCollectionBaseViewModel)collectionViewModel).CircuitGridModel;
            var cd = collectionViewModel.Items.Select(c => c.Location).Distinct().ToList();
            ab.SetCircuits(cd);

            foreach (var cgnc in ab.GetLinkedArrays(false))
            {
                cgnc.SetCircuits(cd);
            }

            return true;
        }

        /// <summary>
        /// Copies the given devices into the target array and carries over the settings of the source array.
        /// </summary>
        /// <param name="devices">The list of device view models to be copied.</param>
        /// <param name="from">The container view model from which the devices have been cut.</param>
        /// <param name="to">The container view model where the devices are to be copied to.</param>
        public void CopyDevicesToArray(List<IPMDeviceBaseViewModel> devices, IVenueObject from, IVenueObject to)
        {
            // Both from and to must be ICircuitableContainerViewModel, because the casts are used
            // without null checks.
            var toVM = to as PMComponents.Interfaces.ICircuitableContainerViewModel;
            var toCGNC = toVM.CircuitGridModel;
            bool addSpeakersToEmptyArrayFromLAC = false, suppressAddressing = false;

            var location = new Point(toCGNC.LocationHint.X, toCGNC.LocationHint.Y);
            int count = -1;
            var toAdd = new List<KeyValuePair<string, int>>();
            var devCopy = new List<IPMDeviceBaseViewModel>(devices);

            // Walls that are not suspended, and grids that are not DSW rows, add the devices in
            // reverse order.
            if ((toCGNC.RepeatingArrayOptions.ArrayType == DroppedArrayType.Wall && !toCGNC.RepeatingArrayOptions.IsSuspendedRAT) ||
                (toCGNC.RepeatingArrayOptions.ArrayType == DroppedArrayType.Grid && !toCGNC.RepeatingArrayOptions.IsRowDSW))
            {
                devCopy.Reverse();
            }

            // Groups consecutive devices of the same class and keeps their order. Class names A,
            // A, B, A become (A,2), (B,1), (A,1), which keeps the layout of mixed arrays.
            foreach (var newDevice in devCopy)
            {
                string type = newDevice.Model.ClassName.ToString();
                if (count == -1 || toAdd[count].Key != type)
                {
                    toAdd.Add(new KeyValuePair<string, int>(type, 1));
                    count++;
                }
                else
                {
                    var x = toAdd[count];
                    toAdd[count] = new KeyValuePair<string, int>(x.Key, x.Value + 1);
                }
            }

            var newViewModels = new List<IVenueObject>();

            foreach (var disp in toAdd)
            {
                var p = _prodInfo.GetProdInfoFromClassName(disp.Key);
                var qi = new QuantityItem<IProductInfo>(p) { Quantity = disp.Value };
                IDeviceCreationSettings ignore = null;

                // Each group is added as one drop at the target's location hint. Both the LAC and
                // the suppress-addressing flags are false.
                this.AddDevices(p, newViewModels, location, null, toCGNC.Key, qi, ref ignore, addSpeakersToEmptyArrayFromLAC, suppressAddressing);
            }

            var fromVM = from as PMComponents.Interfaces.ICircuitableContainerViewModel;
            var fromCGNC = fromVM.CircuitGridModel;
            bool byPass = false;
            // Index j is used for both the source devices and each target's ContainedDeviceVMs, in
            // the original order rather than the reversed one. So every linked target needs at
            // least as many contained devices.
            for (int j = 0; j < devices.Count; j++)
            {
                if (devices[j].IsRearFiring)
                {
                    byPass = true;
                    foreach (var vm in toVM.GetLinkedViewModels(true))
                    {
                        var arrayDevice = vm.ContainedDeviceVMs[j] as IPMDeviceBaseViewModel;
                        arrayDevice.IsRearFiring = true;
                    }
                }
            }

            // Polarity bypass on the target arrays is turned on if any copied device fires to the
            // rear, and off otherwise.
            toCGNC.GetLinkedArrays(true).ForEach(a => a.ByPassPolarity(byPass));

            // Copies the source array's circuit modes and templates to every linked target array.
            // Tuning data is refreshed after the modes are set.
            toCGNC.GetLinkedArrays(true).ForEach(delegate(CircuitableGriddedNodeCollection cgnc)
            {
                cgnc.SubMode = fromCGNC.SubMode;
                cgnc.SubwooferCircuitMode = fromCGNC.SubwooferCircuitMode;
                cgnc.TopBoxCircuitMode = fromCGNC.TopBoxCircuitMode;
                cgnc.VTX_V20Mode = fromCGNC.VTX_V20Mode;
                cgnc.SmallboxMode = fromCGNC.SmallboxMode;
                cgnc.UseSpareChannels = fromCGNC.UseSpareChannels;
                cgnc.RackTemplate = fromCGNC.RackTemplate;
                cgnc.SubTemplate = fromCGNC.SubTemplate;
                cgnc.TuningData.UpdateSpeakerInfo(cgnc, cgnc);
                // Each target array gets its own ArrayDataHelper built from the source's, or null
                // if the source has none.
                cgnc.OriginalLacDataHelper = fromCGNC.OriginalLacDataHelper != null
                                                 ? new ArrayDataHelper(fromCGNC.OriginalLacDataHelper)
                                                 : null;
            });

            //// top box mode is set to custom
            if (fromCGNC.TopBoxCircuitMode == BasicCircuitModes.Custom)
            {
                // Custom circuits are copied separately for every linked target view model,
                // because the mode value alone does not carry them.
                foreach (var toGAINVM in toVM.GetLinkedViewModels(true))
                {
                    toGAINVM.SyncCustomCircuits(fromVM);
                }
            }
        }

        /// <summary>
        /// Serves as the factory for ParallelCreateDevices, passing the name, id and product name
        /// of each entry to the model.
        /// </summary>
        public IVenueDevice CreateProduct(DeviceToCreate dev)
        {
            return _model.CreateProduct(dev.Name, dev.id, dev.productName);
        }

        /// <summary>
        /// Shows the address dialog for numOfNodes devices. On cancel it returns false and leaves
        /// userEnteredAddress as it was; otherwise it stores the start address the user entered.
        /// </summary>
        private bool GetUserAddressing(int numOfNodes, ref ushort userEnteredAddress)
        {
            PMComponents.ViewModels.PMRackAddressInformation pmRackAddresInfo = new PMComponents.ViewModels.PMRackAddressInformation();
            pmRackAddresInfo.HouseNoneAmplifiersCount = numOfNodes;
            _addressRackViewModel.Initialize(pmRackAddresInfo, null);
            _windowGovernor.ShowDialog(_addressRackViewModel);

            if (_addressRackViewModel.IsOperationCanceled)
            {
                return false;
            }

            userEnteredAddress = _addressRackViewModel.AssociatedRackAddressInfo.HouseNoneAddress;
            return true;
        }
    }
}
