/*
 * Sorts product catalog entries into per-family toolbox collections that the view binds to, and
 * supplies docking defaults and image helpers for the toolbox pane. GetModels is the only place
 * the collections are filled. It first keeps Tour Manager products that are not in the GENERIC
 * group, builds an image and a toolbox item for each, and routes each item by its PMGroup into a
 * temporary list, renaming some entries on the way. Each list is then sorted and appended to its
 * bound collection. The collections are created once and only appended to here, so calling
 * GetModels twice adds the same products again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Caliburn.Micro;
using Infragistics.Windows.DockManager;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Base for product toolbox screens; it holds one collection per product family plus the window
    /// remote, and implements the IProducts, handler and docking members with fixed or empty
    /// results.
    /// </summary>
    public class AddProductsBaseViewModel : global::Controls.AuxiliaryScreen, IProducts
    {
        /// <summary>
        /// Filled from products whose PMGroup is CROWN, while _crownDevices takes CROWN products
        /// whose PMGroup is null.
        /// </summary>
        protected ObservableCollection<DeviceToolboxItem> _rackDevices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _crownDevices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _telveroDevices = new ObservableCollection<DeviceToolboxItem>();
        /// <summary>
        /// Despite its name, this list receives the products whose PMGroup is exactly DRADETIA.
        /// </summary>
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VerTecDP_Devices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VerTec_Devices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VTX_TopBoxes = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VTX_Subwoofers = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VRX_Devices = new ObservableCollection<DeviceToolboxItem>();
        /// <summary>
        /// Shared by the VTX_F and CSX_F35 groups, so both families appear in one sorted list.
        /// </summary>
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VTX_F_Devices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_VTX_M_Devices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_AE_Compact_Devices = new ObservableCollection<DeviceToolboxItem>();
        protected ObservableCollection<DeviceToolboxItem> _dradetia_SRX_Devices = new ObservableCollection<DeviceToolboxItem>();

        protected ObservableCollection<DeviceToolboxItem> _dradetia_VTX_A_Devices = new ObservableCollection<DeviceToolboxItem>();

        protected ObservableCollection<IDeviceInfo> _genericSpeakers = new ObservableCollection<IDeviceInfo>();
        protected ObservableCollection<IRackTemplate> _rackTemplates = new ObservableCollection<IRackTemplate>();

        /// <summary>
        /// Created in the constructor and exposed through Remote.
        /// </summary>
        protected IWindowRemote _remote;
        /// <summary>
        /// Set to true only when GetModels has filled every collection.
        /// </summary>
        protected bool _modelsLoaded;

        public AddProductsBaseViewModel(IEventAggregator events, IStateMachine stateMachine, ICommonRemoteFactory commonRemoteFactory, IWindowGovernor windowGovernor,
			ProductInfoCollection productCollection, IGenericSpeakerManager deviceInfoManager, IProductHost productHost)
		{
			GuardClause.Confirm("AddProductsBaseViewModel", events, stateMachine, commonRemoteFactory, productCollection, deviceInfoManager, productHost);
			// Passes a lambda that returns this instance rather than the instance itself, together
			// with the OnlyNPO option.
			_remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.OnlyNPO);
		}

        /// <summary>
        /// Exposes the same collection instance for the object's lifetime, so bindings stay
        /// attached while GetModels appends to it.
        /// </summary>
        public ObservableCollection<DeviceToolboxItem> RackDevices
        {
            get { return _rackDevices; }
        }

        public ObservableCollection<DeviceToolboxItem> CrownDevices
        {
            get { return _crownDevices; }
        }

        public ObservableCollection<DeviceToolboxItem> TelveroDevices
        {
            get { return _telveroDevices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VerTecDP_Devices
        {
            get { return _dradetia_VerTecDP_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VerTec_Devices
        {
            get { return _dradetia_VerTec_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VTX_TopBoxes
        {
            get { return _dradetia_VTX_TopBoxes; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VTX_Subwoofers
        {
            get { return _dradetia_VTX_Subwoofers; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VRX_Devices
        {
            get { return _dradetia_VRX_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VTX_F_Devices
        {
            get { return _dradetia_VTX_F_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VTX_M_Devices
        {
            get { return _dradetia_VTX_M_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_AE_Compact_Devices
        {
            get { return _dradetia_AE_Compact_Devices; }
        }

        public ObservableCollection<DeviceToolboxItem> DRADETIA_VTX_A_Devices
        {
            get { return _dradetia_VTX_A_Devices; }
        }
        public ObservableCollection<DeviceToolboxItem> DRADETIA_SRX_Devices
        {
            get { return _dradetia_SRX_Devices; }
        }

        /// <summary>
        /// Collects into plain lists first because ObservableCollection has no Sort; sorting before
        /// appending means each item is added once, already in its final position, and change
        /// notifications fire only for the final order.
        /// </summary>
        public void GetModels(ProductInfoCollection products)
        {
            List<DeviceToolboxItem> CrownTempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> TelveroTempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> CrownTempList1 = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VerTecDP_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VerTec_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VTX_TopBoxes_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VTX_Subwoofers_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VRX_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VTX_F_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VTX_M_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_AE_Compact_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_VTX_A_Devices_TempList = new List<DeviceToolboxItem>();
            List<DeviceToolboxItem> DRADETIA_SRX_Devices_TempList = new List<DeviceToolboxItem>();

            foreach (IProductInfo product in products.Collection)
            {
                // ToUpper makes the GENERIC check case-insensitive, so "Generic" and "generic" are
                // both skipped.
                if (product.IsTourManagerDevice && (!product.GroupName.ToUpper().Equals("GENERIC")))
                {
                    // The image is built before the group is known, so a product later dropped
                    // (speaker-CS VTX, or an unmatched group) still has its image created.
                    System.Windows.Controls.Image Image = this.GetToolboxImage(product);
                    DeviceToolboxItem device = new DeviceToolboxItem(product.ProductName, (ushort)product.Order, Image, product);

                    // This is the only place a null PMGroup is handled; a product with a null
                    // PMGroup and any other GroupName goes on to the switch below.
                    if (product.PMGroup == null && product.GroupName.ToUpper() == "CROWN")
                    {
                        CrownTempList1.Add(device);
                    }
                    else
                    {


                        // Matching is on the uppercased PMGroup, so "Vtx" and "VTX" land in the
                        // same case.
                        switch (product.PMGroup.ToUpper())
                        {
                            case "CROWN":
                                     CrownTempList.Add(device);
                                    break;
                            case "TELVERO":
                                    TelveroTempList.Add(device);
                                    break;
                            case "DRADETIA":
                                DRADETIA_VerTecDP_Devices_TempList.Add(device);
                                break;
                            case "VTX":
                                // Speaker-CS VTX products are left out of the top-box list on
                                // purpose; the DRADETIA_VTX_A group covers them.
                                if (device.ProductInfo.DeviceInfo.IsSpeakerCS)
                                {
                                    //Do nothing, this is currently covered by the DRADETIA_VTX_A group.
                                }
                                else
                                {
                                    // Hack for V25-II
                                    if (device.ToolboxName == "VTX_V25_II")
                                    {
                                        // The general rule below would give "VTX V25 II"; this one
                                        // name is set directly so it reads "VTX V25-II".
                                        device.ToolboxName = "VTX V25-II";
                                    }
                                    else
                                    {
                                        // Every underscore becomes a space, so a name like "A_B"
                                        // appears as "A B".
                                        device.ToolboxName = device.ToolboxName.Replace('_', ' ');
                                    }
                                         DRADETIA_VTX_TopBoxes_TempList.Add(device);
                                }
                                break;
                            case "VERTEC":
                                DRADETIA_VerTec_Devices_TempList.Add(device);
                                break;
                            case "VRX":
                                DRADETIA_VRX_Devices_TempList.Add(device);
                                break;
                            case "VTX_F":
                                device.ToolboxName = device.ToolboxName.Replace('_', ' ');
                                DRADETIA_VTX_F_Devices_TempList.Add(device);
                                break;
                            case "VTX_M":
                                device.ToolboxName = device.ToolboxName.Replace('_', ' ');
                                DRADETIA_VTX_M_Devices_TempList.Add(device);
                                break;
                            case "AE_COMPACT":
                                device.ToolboxName = device.ToolboxName.Replace('_', ' ');
                                // For the four AE2S compact models the spaces just produced become
                                // slashes, so a name "A_B" first becomes "A B" and then "A/B".
                                if (device.ProductName == Model.AE2S_Compact.ToString() || device.ProductName == Model.AE2S_Compact_NC_EU.ToString() || device.ProductName == Model.AE2S_Compact_NC_UK.ToString() || device.ProductName == Model.AE2S_Compact_US.ToString())
                                {
                                    device.ToolboxName = device.ToolboxName.Replace(' ', '/');     
                                }
                                DRADETIA_AE_Compact_Devices_TempList.Add(device);
                                break;
                            case "CSX_F35":
                                // The name must have at least three underscore-separated parts;
                                // for "A_B_C" index 2 is "C" and the toolbox name becomes "VTX
                                // F35/C".
                                string[] ItemNames = device.ToolboxName.Split(new char[] { '_' });
                                device.ToolboxName = "VTX F35/" + ItemNames[2];
                                DRADETIA_VTX_F_Devices_TempList.Add(device);
                                break;
                            case "VTX_A":
                                device.ToolboxName = device.ToolboxName.Replace('_', ' ');                              
                                DRADETIA_VTX_A_Devices_TempList.Add(device);
                                break;
                            case "SRX":
                                DRADETIA_SRX_Devices_TempList.Add(device);
                                break;
                            case "VTX_SUBWOOFER":
                                device.ToolboxName = device.ToolboxName.Replace('_', ' ');
                                DRADETIA_VTX_Subwoofers_TempList.Add(device);
                                break;
                            default:
                                // An unmatched PMGroup raises an assertion and the product is left
                                // out of every list.
                                TelnetLog.Assert(false, "Can't find PMGroup");
                                break;
                        }
                    }
                }
            }

            // Orders by ProductName; used for the CROWN and TELVERO lists.
            ProductNameCompare productNameSorter = new ProductNameCompare();

            // Orders by the numeric Order value; used for all DRADETIA family lists.
            OrderCompare orderSorter = new OrderCompare();

            // CROWN and TELVERO lists are sorted alphabetically by product name. All DRADETIA
            // families are sorted by their Order value.
            CrownTempList.Sort(productNameSorter);
            // CROWN items that do have a PMGroup go to RackDevices, not CrownDevices.
            CrownTempList.ForEach(a => this.RackDevices.Add(a));
            CrownTempList1.Sort(productNameSorter);
            CrownTempList1.ForEach(a => this.CrownDevices.Add(a));
            TelveroTempList.Sort(productNameSorter);
            TelveroTempList.ForEach(a => this.TelveroDevices.Add(a));
            // List.Sort is not stable, so items with equal Order may appear in any relative order.
            DRADETIA_VerTecDP_Devices_TempList.Sort(orderSorter);
            DRADETIA_VerTecDP_Devices_TempList.ForEach(a => this.DRADETIA_VerTecDP_Devices.Add(a));
            DRADETIA_VerTec_Devices_TempList.Sort(orderSorter);
            DRADETIA_VerTec_Devices_TempList.ForEach(a => this.DRADETIA_VerTec_Devices.Add(a));
            DRADETIA_VTX_TopBoxes_TempList.Sort(orderSorter);
            DRADETIA_VTX_TopBoxes_TempList.ForEach(a => this.DRADETIA_VTX_TopBoxes.Add(a));
            DRADETIA_VTX_Subwoofers_TempList.Sort(orderSorter);
            DRADETIA_VTX_Subwoofers_TempList.ForEach(a => this.DRADETIA_VTX_Subwoofers.Add(a));
            DRADETIA_VRX_Devices_TempList.Sort(orderSorter);
            DRADETIA_VRX_Devices_TempList.ForEach(a => this.DRADETIA_VRX_Devices.Add(a));
            DRADETIA_VTX_F_Devices_TempList.Sort(orderSorter);
            DRADETIA_VTX_F_Devices_TempList.ForEach(a => this.DRADETIA_VTX_F_Devices.Add(a));
            DRADETIA_VTX_M_Devices_TempList.Sort(orderSorter);
            DRADETIA_VTX_M_Devices_TempList.ForEach(a => this.DRADETIA_VTX_M_Devices.Add(a));
            DRADETIA_AE_Compact_Devices_TempList.Sort(orderSorter);
            DRADETIA_AE_Compact_Devices_TempList.ForEach(a => this.DRADETIA_AE_Compact_Devices.Add(a));
            DRADETIA_VTX_A_Devices_TempList.Sort(orderSorter);
            DRADETIA_VTX_A_Devices_TempList.ForEach(a => this.DRADETIA_VTX_A_Devices.Add(a));
            DRADETIA_SRX_Devices_TempList.Sort(orderSorter);
            DRADETIA_SRX_Devices_TempList.ForEach(a => this.DRADETIA_SRX_Devices.Add(a));

            // Set last, after every collection has been appended to.
            _modelsLoaded = true;
        }


        #region IProducts Members
        /// <summary>
        /// Always returns null; this class provides no tree items.
        /// </summary>
        public IObservableCollection<ITreeViewItem> Items
        {
            get { return null; }
        }
        #endregion

        #region IHandle members
        /// <summary>
        /// Session changes are ignored here.
        /// </summary>
        public void Handle(ISessionChangedMessage message)
        {
        }
        #endregion

        #region IHandleModeChanged members
        /// <summary>
        /// Does nothing by default; subclasses can override it to react to mode changes.
        /// </summary>
        public virtual void Handle(IModeChangedMessage modeChange)
        {
        }
        #endregion

        #region IWindowViewModel members
        /// <summary>
        /// Returns the remote created in the constructor.
        /// </summary>
        public IWindowRemote Remote
        {
            get { return _remote; }
        }
        #endregion

        #region IHaveDockingPrecedence

        public DockManagerSettings DefaultDisplaySettings
        {
            // Builds a fresh settings object on every read, with the pane docked on the left.
            get { return new DockManagerSettings(true, PaneLocation.DockedLeft, true, true, false, false, false, false, null); }
        }

        public DocumentOrderOptions DockOrder
        {
            // Document order follows the parent.
            get { return DocumentOrderOptions.BasedOnParent; }
        }

        public IVenueElementKey AssociatedElementKey
        {
            // No venue element is associated, so this is always null.
            get { return null; }
        }

        public bool ReplacesViewsOfSameOrder
        {
            // Always false: views of the same order are not replaced.
            get { return false; }
        }

        public bool CustomVisibilityCondition
        {
            // Always true, so no extra condition blocks visibility.
            get { return true; }
        }
        #endregion

        #region Load Models into toolbox

        /// <summary>
        /// Generic products load a bitmap from the generic speaker's ImagePath; all others convert
        /// their ToolBoxImage, replacing the Image created first.
        /// </summary>
        public System.Windows.Controls.Image GetToolboxImage(IProductInfo product)
        {
            System.Windows.Controls.Image Image = new System.Windows.Controls.Image();
            if (product.IsGeneric == true)
            {
                Image.Source = new System.Windows.Media.Imaging.BitmapImage(product.DeviceInfo.GenericSpeaker.ImagePath);
            }
            else
            {
                Image = ImageConverter.ConvertToWPFImage(product.ToolBoxImage);
            }
            return Image;
        }

        /// <summary>
        /// BeginInit and EndInit bracket the settings so the URI and decode width apply before the
        /// bitmap loads; with only DecodePixelWidth set, WPF scales the height to keep the aspect
        /// ratio.
        /// </summary>
        public System.Windows.Controls.Image CreateImageFromFile(string relativePath, int imageWidth)
        {
            System.Windows.Media.Imaging.BitmapImage result = new System.Windows.Media.Imaging.BitmapImage();
            result.BeginInit();
            // The path is taken as a relative URI, so an absolute path here is rejected by the Uri
            // constructor.
            result.UriSource = new System.Uri(relativePath, System.UriKind.Relative);
            result.DecodePixelWidth = imageWidth;
            result.EndInit();
            return new System.Windows.Controls.Image { Source = result };
        }


        #endregion
    }
    #region Comparer Classes

    /// <summary>
    /// IComparer that implements comparison for IDeviceToolboxItem by ProductName
    /// </summary>

    public class ProductNameCompare : IComparer<IDeviceToolboxItem>
    {
        /// <summary>
        /// Uses culture-sensitive string.Compare, where a null ProductName sorts before any
        /// non-null name.
        /// </summary>
        public int Compare(IDeviceToolboxItem x, IDeviceToolboxItem y)
        {
            return string.Compare(x.ProductName, y.ProductName);
        }

    }

    /// <summary>
    /// IComparer that implements a comparison for IDeviceToolboxItem by Order
    /// </summary>

    public class OrderCompare : IComparer<IDeviceToolboxItem>
    {
        /// <summary>
        /// Compares the ushort Order given to each DeviceToolboxItem in GetModels, so the results
        /// fall in the 0 to 65535 range.
        /// </summary>
        public int Compare(IDeviceToolboxItem x, IDeviceToolboxItem y)
        {
            return x.Order.CompareTo(y.Order);

        }

    }
    #endregion

}
