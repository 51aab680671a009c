/*
 * Lets the user find a device or collection in the venue view, either by numeric address or by a
 * name substring, then selects it, selects its matching bandpasses and zooms the view to fit. The
 * find-next command goes to FindByAddress or FindByName. Both clear the current selection and hand
 * the hit to ZoomToFit. A name search keeps its matches in _foundElements and steps through them
 * with _foundIndex until _needFreshSearch is set again, which happens when the name text or
 * match-case changes or a node is added or removed. The node events are subscribed in the
 * constructor and released in Window_Closed, so that handler must stay wired to the window.
 */
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Controls;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Utilities;
using Utilities.ViewModels;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for FindElementDialog.xaml
    /// </summary>
    public partial class FindElementDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Routed command behind the find button; its executed and can-execute handlers are
        /// ExecutedFindNextCommand and CanExecuteFindNextCommand.
        /// </summary>
        public static RoutedCommand FindNextCommand = new RoutedCommand();

        private readonly IPMVenueViewModel _pmVenueViewModel;

        /// <summary>
        /// Position in _foundElements of the last name match shown. It only grows between fresh
        /// searches and is wrapped with a modulo when read.
        /// </summary>
        private int _foundIndex;
        /// <summary>
        /// Cached result of the last name search, reused on each find-next until _needFreshSearch
        /// is set.
        /// </summary>
        private List<IVenueObject> _foundElements = new List<IVenueObject>();
        /// <summary>
        /// Starts true so the first name search always builds _foundElements.
        /// </summary>
        private bool _needFreshSearch = true;

        #region Constructor...
        public FindElementDialog(IPMVenueViewModel pmVenueViewModel)
        {
            InitializeComponent();

            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }

            _pmVenueViewModel = pmVenueViewModel;

            // Address search is the default mode, so the name box and match-case box start
            // disabled to match it.
            findByAddressRadio.IsChecked = true;

            nameToFind.IsEnabled = false;
            matchCaseCheckBox.IsEnabled = false;

            addressToFind.Focus();

            // this has to be manually hooked here since the venue has its own facade h
            // however increasing scope beyond the venue would be highly troubling
            NodeCollectionManager.Instance.NodeAdded += Instance_NodeAdded;
            // The handlers only mark the cached name matches as stale; they are removed again in
            // Window_Closed.
            NodeCollectionManager.Instance.NodeRemoved += Instance_NodeRemoved;
        }
        #endregion

        #region Properties...
        public bool IsFindByAddress
        {
            get
            {
                return findByAddressRadio.IsChecked.HasValue && (bool)findByAddressRadio.IsChecked;
            }
        }

        /// <summary>
        /// A failed parse leaves output at 0, so empty text or a value over 65535 such as "70000"
        /// reads as 0, which disables the find command.
        /// </summary>
        public ushort SearchAddress
        {
            get
            {
                ushort output;
                ushort.TryParse(addressToFind.Text, out output);
                return output;
            }
        }

        public string SearchName
        {
            get
            {
                return nameToFind.Text;
            }
        }

        public bool MatchCase
        {
            get
            {
                return matchCaseCheckBox.IsChecked.HasValue && (bool)matchCaseCheckBox.IsChecked;
            }
        }
        #endregion

        #region Event Handlers...
        private void Window_Closed(object sender, EventArgs e)
        {
            NodeCollectionManager.Instance.NodeAdded -= Instance_NodeAdded;
            NodeCollectionManager.Instance.NodeRemoved -= Instance_NodeRemoved;
        }

        private void ExecutedFindNextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            bool foundIt;

            if (IsFindByAddress)
            {
                // Address search keeps no state, so repeating it selects the same node again.
                foundIt = FindByAddress();

                // focus is lost when the dialog opens, and this is the easiest fix
                addressToFind.Focus();
            }
            else
            {
                foundIt = FindByName();
            }

            if (!foundIt)
            {
                // Message text follows the current mode, read again after the search.
                string msg = IsFindByAddress ?
                    "Cannot find a device with an address of \"" + SearchAddress + ".\"" :
                    "Cannot find a device or container with a name containing \"" + SearchName + ".\"";
                WPFMessageBox.Show(TeltaNexStrings.APP_NAME, msg, WPFMessageBoxButtons.OKCancel, WPFMessageBoxImage.None);
            }
        }

        private void CanExecuteFindNextCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Address mode needs an address above 0; name mode needs any non-empty text, with no
            // trimming.
            e.CanExecute = (IsFindByAddress && SearchAddress > 0) || (!IsFindByAddress && !string.IsNullOrEmpty(SearchName));
        }

        private void nameToFind_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit to the name invalidates the cached matches, so the next find starts a new
            // search at the first match.
            _needFreshSearch = true;

            findButton.IsEnabled = true;
        }

        private void nameToFind_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The keypad opens on a click in the name box, seeded with the current text; the text
            // is replaced only when the keypad returns true.
            var dialog = new OnScreenKeypad(nameToFind.Text, true, null);
            bool? result = dialog.ShowDialog();

            if (result.HasValue && (bool)result)
            {
                nameToFind.Text = dialog.Value;
            }
        }

        /// <summary>
        /// Changing case sensitivity changes which names match, so the cache is rebuilt on the next
        /// find.
        /// </summary>
        private void matchCaseCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _needFreshSearch = true;
        }

        private void findByAddressRadio_Checked(object sender, RoutedEventArgs e)
        {
            // Copies the inverse state to the other radio button, passing a null state straight
            // through, then enables only the inputs that belong to the chosen mode.
            findByNameRadio.IsChecked = findByAddressRadio.IsChecked == null ? null : !(bool)findByAddressRadio.IsChecked;

            if (findByAddressRadio.IsChecked != null)
            {
                addressToFind.IsEnabled = (bool)findByAddressRadio.IsChecked;
                nameToFind.IsEnabled = (bool)findByNameRadio.IsChecked;
                matchCaseCheckBox.IsEnabled = (bool)findByNameRadio.IsChecked;
            }
        }

        private void findByNameRadio_Checked(object sender, RoutedEventArgs e)
        {
            // Mirror of findByAddressRadio_Checked. Here the address box is enabled before the
            // null check, by casting the address radio's state.
            findByAddressRadio.IsChecked = findByNameRadio.IsChecked == null ? null : !(bool)findByNameRadio.IsChecked;
            addressToFind.IsEnabled = (bool)findByAddressRadio.IsChecked;

            if (findByNameRadio.IsChecked != null)
            {
                nameToFind.IsEnabled = (bool)findByNameRadio.IsChecked;
                matchCaseCheckBox.IsEnabled = (bool)findByNameRadio.IsChecked;
            }

            findButton.IsEnabled = true;
        }

        private void addressToFind_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any typed or pasted text that has a non-digit, so only digits reach the
            // address box.
            e.Handled = ! AreAllValidNumericChars(e.Text);

            findButton.IsEnabled = true;
        }

        private void addressToFind_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed here in addition to the digit filter on text input.
            e.Handled = e.Key == Key.Space;
        }

        private void addressToFind_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var dialog = new OnScreenKeypad(addressToFind.Text, false, null);
            bool? result = dialog.ShowDialog();

            if (result.HasValue && (bool)result)
            {
                addressToFind.Text = dialog.Value;
            }
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears the highlight the search left before returning focus to the owner window.
            DeselectVenueItemsAndBandpasses();

            if (Owner != null)
            {
                Owner.Activate();
            }

            Close();
        }

        private void Instance_NodeAdded(Node n)
        {
            _needFreshSearch = true;
        }

        private void Instance_NodeRemoved(Node n)
        {
            _needFreshSearch = true;
        }
        #endregion

        #region Supporting Methods...
        private bool FindByAddress()
        {
            IVenueObject foundElement;

            // Looks the node up by address in the node manager, then maps its key to the venue
            // view object through the view model.
            Node foundNode = NodeCollectionManager.Instance.GetNodeByAddress(SearchAddress);

            if (foundNode != null)
            {
                DeselectVenueItemsAndBandpasses();

                // The view model's object for this key is passed to ZoomToFit without a null
                // check.
                foundElement = _pmVenueViewModel.Find(foundNode.Key);

                ZoomToFit(foundElement);

                return true;
            }

            return false;
        }

        private bool FindByName()
        {
            if (_needFreshSearch)
            {
                // A fresh search rebuilds the list and resets _foundIndex to 0, so the first match
                // is shown. Later calls step to the next one.
                NewElementSearch(SearchName, MatchCase);
            }
            else
            {
                _foundIndex++; // get another element from the previously found one
            }

            bool hasMoreFound = _foundElements.Count > 0;

            if (hasMoreFound)
            {
                // The modulo makes repeated finds cycle. With 3 matches, _foundIndex values 0, 1,
                // 2, 3 pick items 0, 1, 2 and then 0 again.
                var foundElement = _foundElements[_foundIndex % _foundElements.Count];

                DeselectVenueItemsAndBandpasses();

                // The cached element is looked up again by key, so the selection goes to the view
                // model's current object for that key.
                IVenueObject venueObj = _pmVenueViewModel.Find(foundElement.Key);

                ZoomToFit(venueObj);
            }

            return hasMoreFound;
        }

        /// <summary>
        /// Clears IsSelected on every venue item and all bandpasses, so that only the next found
        /// element ends up highlighted. It is also used on close.
        /// </summary>
        private void DeselectVenueItemsAndBandpasses()
        {
            foreach (IVenueObject item in _pmVenueViewModel.AllVenueItems)
            {
                item.IsSelected = false;
            }

            _pmVenueViewModel.UnselectAllBandpasses(true);
        }

        /// <summary>
        /// For a device, this first selects its parent when the device sits in a container, and
        /// leaves the parent's selection as it was otherwise. When the parent venue item is a rack
        /// or speaker collection that is also an ICollectionViewModel, it walks every circuit's
        /// bandpasses and selects each powered-speaker or rack bandpass whose DeviceKey equals the
        /// device's key. Finally it selects the object itself and zooms the view.
        /// </summary>
        private void ZoomToFit(IVenueObject venueObject)
        {
            if (venueObject is IDeviceViewModel)
            {
                var venueDevice = venueObject as IDeviceViewModel;

                venueDevice.Parent.IsSelected = venueDevice.IsInContainer || venueDevice.Parent.IsSelected;

                // The parent is found by matching the device model's parent key against all venue
                // items, not through venueDevice.Parent.
                var parentVenueItem = _pmVenueViewModel.AllVenueItems.FirstOrDefault(item => item.Key == venueDevice.Model.Parent.Key);

                if (parentVenueItem != null)
                {
                    var collection = parentVenueItem as IRackOrSpeakerCollectionViewModel;

                    if (collection != null && collection is ICollectionViewModel)
                    {
                        var circuits = collection.CircuitModel.GetCircuits();
                        var key = venueObject.Key;

                        foreach (ICircuit circuit in circuits)
                        {
                            foreach (IBandpass bandpass in circuit.Bandpasses)
                            {
                                var poweredBandpass = bandpass as PoweredSpeakerBandpass;
                                var rackBandpass = bandpass as RackBandpass;

                                if (poweredBandpass != null && poweredBandpass.DeviceKey.Equals(key))
                                {
                                    poweredBandpass.Select();
                                }
                                else if (rackBandpass != null && rackBandpass.DeviceKey.Equals(key))
                                {
                                    rackBandpass.Select();
                                }
                                else
                                {
                                    // Bandpasses of other types, or bound to other devices, are
                                    // left as they are.
                                    continue;
                                }
                            }
                        }
                    }
                }
            }

            venueObject.IsSelected = true; // will bring up all bandpasses if needed now

            _pmVenueViewModel.ZoomToFit();
        }

        private void NewElementSearch(string target, bool matchCase)
        {
            // Filters to searchable items, then keeps those whose name contains the target.
            // Without match case both sides are lowercased, so "Amp" matches "Main Amp 2".
            IEnumerable<IVenueObject> venueObjects = GetSearcheableVenueItems(_pmVenueViewModel.AllVenueItems);

            _foundElements = venueObjects.Where(element =>
                {
                    // match case, vs not
                    string elementName = matchCase ? element.Name : element.Name.ToLower();
                    string targetName = matchCase ? target : target.ToLower();

                    var venueCollection = element as SpeakerCollectionBaseViewModel;
                    // Stays empty unless the wall smart-speaker case below applies, and an empty
                    // string never holds a non-empty target.
                    var uSharpName = string.Empty;

                    // A generic wall smart-speaker collection that shows device names can also
                    // match on its product name. Such items are admitted by
                    // GetSearcheableVenueItems only as collections.
                    if (element.ContainerType == DeviceContainerType.SMART_SPEAKER_FOR_WALL &&
                        venueCollection != null &&
                        venueCollection.IsGeneric &&
                        venueCollection.DisplayOptions.IsShowingDeviceNames)
                    {
                        uSharpName = venueCollection.ProductName;
                        uSharpName = matchCase ? uSharpName : uSharpName.ToLower();
                    }

                    return elementName.Contains(targetName) || uSharpName.Contains(targetName);
                })
                .ToList();

            // Both fields are reset together so that FindByName shows the first match and then
            // reuses this list.
            _foundIndex = 0;

            _needFreshSearch = false;
        }

        /// <summary>
        /// Keeps devices that show device names and have a container type other than NONE,
        /// M1600_OCMBUSBOARD_BUILTIN or SMART_SPEAKER_FOR_WALL. It also keeps collections that show
        /// container names.
        /// </summary>
        private IEnumerable<IVenueObject> GetSearcheableVenueItems(IEnumerable<IVenueObject> venueItems)
        {
            return venueItems.Where(item =>
                (item is IDeviceViewModel && item.DisplayOptions.IsShowingDeviceNames &&
                    item.ContainerType != DeviceContainerType.NONE &&
                    item.ContainerType != DeviceContainerType.M1600_OCMBUSBOARD_BUILTIN &&
                    item.ContainerType != DeviceContainerType.SMART_SPEAKER_FOR_WALL) ||
                (item is ICollectionViewModel && item.DisplayOptions.IsShowingContainerNames));
        }

        /// <summary>
        /// Returns true for an empty string. Char.IsDigit accepts any Unicode decimal digit, not
        /// only 0 to 9.
        /// </summary>
        private bool AreAllValidNumericChars(string text)
        {
            bool AllValid = true;

            for (int i = 0, n = text.Length; i < n; i++)
            {
                char ch = text[i];
                AllValid &= Char.IsDigit(ch);
            }

            return AllValid;
        }
        #endregion

        #region PropertyChanged...
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property name when there is a subscriber.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
