/*
 * Holds one circuit's impedance reading (ID, channel number, circuit name and measured impedance
 * in ohms) and raises PropertyChanged on every set so bound views update. Setting Impedance also
 * announces the derived ImpedanceOutOfRange flag. Equality and hashing use ID, channel and name
 * but not the impedance.
 */
using System;
using System.ComponentModel;

namespace PMComponents
{
    public class CircuitImpedanceData : INotifyPropertyChanged
    {
        // Limits in ohms
        private const int LowImpedanceLimit = 2;
        /// <summary>
        /// Both limits are exclusive, so exactly 2 or 50 ohms counts as in range.
        /// </summary>
        private const int HighImpedanceLimit = 50;

        private int _id;
        public int ID
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("ID");
            }
        }

        private int _channelNum;
        public int ChannelNum
        {
            get { return _channelNum; }
            set
            {
                _channelNum = value;
                NotifyPropertyChanged("ChannelNum");

            }
        }

        private string _circuitName;
        public string CircuitName
        {
            get { return _circuitName; }
            set
            {
                _circuitName = value;
                NotifyPropertyChanged("CircuitName");
            }
        }

        private double _impedance;
        public double Impedance
        {
            get { 
                return _impedance; 
            }
            set
            {
                _impedance = value;
                NotifyPropertyChanged("Impedance");
                // ImpedanceOutOfRange has no field or setter of its own and is computed from
                // Impedance, so this second notification is how bindings learn that it changed.
                NotifyPropertyChanged("ImpedanceOutOfRange");
            }
        }

        public bool ImpedanceOutOfRange
        {
            get{
                // Example: 1.5 gives true, 50.0 gives false and 50.1 gives true. NaN fails both
                // comparisons, so a NaN reading counts as in range.
                return ((Impedance < LowImpedanceLimit) || (Impedance > HighImpedanceLimit));
            }
        }

        //Provided so that this class can be compared to another object
        public override bool Equals(object obj)
        {
            CircuitImpedanceData ImpObj = obj as CircuitImpedanceData;
            if(ImpObj != null)
            {
                // Impedance is not compared, so a row whose measurement changed still equals its
                // earlier self.
                if(this.ID.Equals(ImpObj.ID))
                {
                    if (this.ChannelNum.Equals(ImpObj.ChannelNum))
                    {
                        // The static string.Equals treats two null names as equal and a null name
                        // and a non-null name as unequal.
                        return string.Equals(this.CircuitName, ImpObj.CircuitName);
                    }
                    else
                        return false;
                }
                else
                    return false;
            }

            return false;
        }
        /// <summary>
        /// The hash is made from the same ID, channel and circuit name that Equals compares, so
        /// equal items hash alike.
        /// </summary>
        public override int GetHashCode() { return ID ^ (ChannelNum << 16) ^ (CircuitName == null ? 0 : CircuitName.GetHashCode()); }


        #region Implementing INotifyPropertyChanged to update the UI
        // For compatibility with INotifyPropertyChanged
        private void NotifyPropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, hence the check before Invoke.
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
