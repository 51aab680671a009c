/*
 * Lets the user pick one linkable BLU device from a candidate list and exposes the choice after
 * the screen closes. Each activation clears the previous list and answer, keeps only non-null
 * nodes that have a linking virtual device, and sorts them with a comparer matching the explorer
 * sort option. The sorted nodes fill a dictionary keyed by address-and-name text, and the first
 * entry is preselected. OK, Return, Cancel and Escape all close the screen, but only OK and Return
 * copy the selection into SelectedNode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Controls;
using Foundation.Interfaces;
using Utilities;

namespace ControlPanels.ViewModels
{
    public class LinkDevicesViewModel : AuxiliaryScreen
    {
        private const string PanelName = "BLU Devices";
        private readonly List<ISoundwebLondonNode> _candidateSoundwebLondonNodes;
        private readonly ExplorerSortDescriptions _explorerSortOn;
        private IComparer _comparer;
        /// <summary>
        /// Keys are the converted address, " : ", then the node name, so two nodes giving the same
        /// text make Add throw.
        /// </summary>
        private Dictionary<string, ISoundwebLondonNode> _dictionarySoundwebLondonNodes;
        private KeyValuePair<string, ISoundwebLondonNode>? _selectedItem;
        private ISoundwebLondonNode _selectedNode;

        public LinkDevicesViewModel(ExplorerSortDescriptions explorerSortOn, List<ISoundwebLondonNode> candidateSoundwebLondonNodes)
        {
            _explorerSortOn = explorerSortOn; 
            _candidateSoundwebLondonNodes = candidateSoundwebLondonNodes;
            CanShow = false;
            DisplayName = PanelName;
            _dictionarySoundwebLondonNodes = new Dictionary<string, ISoundwebLondonNode>();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
         
            _dictionarySoundwebLondonNodes.Clear();
            // Clearing the answer here means a reopened screen reports no node unless OK is chosen
            // again.
            _selectedNode = null;
            // With no candidates the method returns before filling the dictionary, leaving the
            // list empty.
            if (_candidateSoundwebLondonNodes.Count() == 0)
            {
                var dlg = new Dialog<Answer>(DialogType.ErrorMessage, PanelName, "There are no BLU device on Venue to select.", new[] { Answer.OK });
                return;
            }
            var sortable = new ArrayList();
            foreach (var node in _candidateSoundwebLondonNodes)
            {
                if (node != null && node.GetLinkingVirtualDevice() != null)
                    sortable.Add(node);
            } 
            // create a sort key that match the sorting option 
            switch (_explorerSortOn)
            {
                case ExplorerSortDescriptions.ByPriorityAndName:
                    _comparer = new PrioritizedNameOrderClass();
                    break;
                case ExplorerSortDescriptions.ByName:
                    _comparer = new NameOrderClass();
                    break;
                case ExplorerSortDescriptions.ByAddress:
                    _comparer = new IdOrderClass();
                    break;
            }
            // make the list 
            sortable.Sort(_comparer);
            foreach (ISoundwebLondonNode node in sortable)
                _dictionarySoundwebLondonNodes.Add(HexOrDecimalAddressConverter.ConvertNodeAddress((uint)node.Address, false) + " : " + node.Name, node);
            // select the first element
            _selectedItem = _dictionarySoundwebLondonNodes.FirstOrDefault();
        }

        public KeyValuePair<string, ISoundwebLondonNode>? SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
                // CanOnOkClicked depends on the selection, so its change is announced too.
                NotifyOfPropertyChange(() => CanOnOkClicked);
            }
        }

        public Dictionary<string, ISoundwebLondonNode> DictionarySoundwebLondonNodes
        {
            get { return _dictionarySoundwebLondonNodes; }
        }

        /// <summary>
        /// Stays null after Cancel or Escape. It holds a node only once OK has been accepted.
        /// </summary>
        public ISoundwebLondonNode SelectedNode
        {
            get { return _selectedNode; }
        }

        /// <summary>
        /// Manage keyboard events
        /// </summary>
        /// <param name="args"></param>
        public void OnKeyDown(KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.Escape:
                    {
                        OnCancelClicked();
                        break;
                    }
                case Key.Return:
                    {
                        // Return is ignored while OK is unavailable, matching the button's state.
                        if (CanOnOkClicked)
                            OnOkClicked();
                        break;
                    }
            }
        }

        public void OnOkClicked()
        {
            // update the answer
            if (SelectedItem != null)
            {
                _selectedNode = SelectedItem.Value.Value;
            }
            // Closing goes through the cancel path after the answer has been stored.
            OnCancelClicked();
        }

        public bool CanOnOkClicked
        {
            get { return SelectedItem != null; }
        }

        public void OnCancelClicked()
        {
            TryClose();
        }
    }
}
