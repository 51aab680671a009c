/*
 * Keeps the test report rows in a static ObservableCollection shared by every instance, and tracks
 * a per-instance SelectedCircuit that notifies bindings when it changes. Rows added through
 * CircuitTestReport show in every view bound to that collection.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using Utilities;
using System.ComponentModel;

namespace PMComponents
{
    public class TestReportViewModel : INotifyPropertyChanged
    {
        public static ObservableCollection<CircuitImpedanceData> _circuitData = new ObservableCollection<CircuitImpedanceData>();

        //Property list of circuit derived from _CircuitData
        public static ObservableCollection<CircuitImpedanceData> CircuitTestReport
        {
            get { return _circuitData; }
            set
            {
                // A null value is ignored, so the property never returns null and the old
                // collection stays in place.
                if (value != null)
                {
                    _circuitData = value;
                    ICollectionView collection = CollectionViewSource.GetDefaultView(_circuitData);
                    if (collection != null)
                    {
                        collection.Refresh();
                    }
                }
            }
        }

        // Reference to the current selected CircuitImpedanceData item 
        private CircuitImpedanceData _selectedCircuit;
        public CircuitImpedanceData SelectedCircuit
        {
            get { return _selectedCircuit; }
            set
            {
                // This is a reference comparison, since CircuitImpedanceData overrides Equals but
                // not the != operator. A different object that equals the current row by ID,
                // channel and name still replaces it and raises the notification.
                if (value != _selectedCircuit)
                {
                    _selectedCircuit = value;
                    NotifyPropertyChanged("SelectedCircuit");
                }
            }
        }

        // For compatibility with INotifyPropertyChanged
        private void NotifyPropertyChanged(String data)
        {
            if (PropertyChanged != null) PropertyChanged.Invoke(this, new PropertyChangedEventArgs(data));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
