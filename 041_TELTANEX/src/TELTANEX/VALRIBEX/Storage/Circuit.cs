using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A circuit: the bandpass channels of one amplifier channel group (rack side) or of one
    /// group of speaker boxes (speaker side), each of which can be linked to a channel of the
    /// other side. Associating a channel links it to a free channel of the same type here.
    /// </summary>
    public class Circuit : ICircuit
    {
        private readonly List<IBandpass> _bandpasses = new List<IBandpass>();
        private bool _isSelected;

        public Circuit(int id)
        {
            Id = id;
        }

        public event CircuitStateChangedDelegate CircuitChanged;

        public int Id { get; protected set; }

        public HouseOrientation AmplifierSide { get; set; }

        public List<IBandpass> Bandpasses { get { return _bandpasses; } }

        public List<IBandpass> UnassociatedBandpasses { get { return _bandpasses.Where(b => !b.IsAssociated).ToList(); } }

        public bool HasAssociatedBandpass { get { return _bandpasses.Any(b => b.IsAssociated); } }

        public bool HasUnassociatedBandpass { get { return _bandpasses.Any(b => !b.IsAssociated); } }

        public int NumberOfBandpasses { get { return _bandpasses.Count; } }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                foreach (IBandpass b in _bandpasses) b.IsSelected = value;
                OnCircuitChanged();
            }
        }

        public void Select()
        {
            IsSelected = true;
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        /// <summary>Links the channel to the first free channel of its type here; that channel, or null.</summary>
        public IBandpass Associate(IBandpass bandpass)
        {
            IBandpass own = GetUnassociatedBandpass(bandpass.Type);
            if (own == null) return null;
            Link(own, bandpass);
            return own;
        }

        /// <summary>Links the channel to this circuit's channel at index; that channel.</summary>
        public IBandpass Associate(int index, IBandpass bandpass)
        {
            IBandpass own = GetBandpass(index);
            if (own != null) Link(own, bandpass);
            return own;
        }

        /// <summary>Links one of this circuit's channels to a channel of the other side.</summary>
        public bool Associate(IBandpass bandpass, IBandpass assocBandpass)
        {
            if (!ContainsBandpass(bandpass)) return false;
            Link(bandpass, assocBandpass);
            return true;
        }

        private void Link(IBandpass own, IBandpass other)
        {
            own.AssociatedBandpass = other;
            other.AssociatedBandpass = own;
            OnCircuitChanged();
        }

        public void RemoveAssociation(int index)
        {
            IBandpass own = GetBandpass(index);
            if (own == null || !own.IsAssociated) return;
            own.AssociatedBandpass = null;
            OnCircuitChanged();
        }

        public void RemoveAllAssociations()
        {
            for (int i = 0; i < _bandpasses.Count; i++) RemoveAssociation(i);
        }

        public bool ContainsBandpass(IBandpass bandpass)
        {
            return _bandpasses.Contains(bandpass);
        }

        public int IndexOf(IBandpass bandpass)
        {
            return _bandpasses.IndexOf(bandpass);
        }

        public bool HasAssociation(IBandpass bandpass)
        {
            return ContainsBandpass(bandpass) && bandpass.IsAssociated;
        }

        public bool HasUnassociatedType(BandpassChannelTypes type)
        {
            return GetUnassociatedBandpass(type) != null;
        }

        public IBandpass GetUnassociatedBandpass(BandpassChannelTypes type)
        {
            return _bandpasses.FirstOrDefault(b => !b.IsAssociated && b.Type == type);
        }

        public IBandpass GetBandpass(int index)
        {
            return index >= 0 && index < _bandpasses.Count ? _bandpasses[index] : null;
        }

        protected void OnCircuitChanged()
        {
            if (CircuitChanged != null) CircuitChanged(this);
        }

        public virtual void Dispose()
        {
            foreach (IBandpass b in _bandpasses) (b as System.IDisposable)?.Dispose();
            _bandpasses.Clear();
            CircuitChanged = null;
        }
    }
}
