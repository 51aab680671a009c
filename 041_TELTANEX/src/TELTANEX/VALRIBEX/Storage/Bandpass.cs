/*
 * Models one bandpass channel that can be linked to a counterpart on the other side (a speaker
 * channel to a rack channel), and keeps its type, selection, mute, polarity and signal-generation
 * state, raising an event when each of these changes. Linking through AssociatedBandpass copies
 * the partner's type and subscribes to the partner's unassociation event, so when the partner
 * drops its own link this side clears its link too. Mute and signal-generation changes are pushed
 * toward the rack side, which is this instance when it is a RackBandpass and otherwise its
 * partner. SetMuteValue also writes the amplifier's output-mute state variable, and
 * MuteSV_SvChanged brings outside changes to that variable back in. BandpassTypesTests holds
 * static rules on which speaker and rack channel types fit together.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using System;
using System.Linq;
using PMComponents;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    public class Bandpass : IBandpass, IDisposable
    {
        /// <summary>
        /// Partner channel on the other side; change it only through AssociatedBandpass so the
        /// event subscription on the partner stays paired with the link.
        /// </summary>
        private IBandpass _associatedBandpass;
        /// <summary>
        /// Cleared by the AssociatedBandpass setter whenever an existing link is dropped.
        /// </summary>
        private PresetInfo _presetInfo;
        /// <summary>
        /// Written directly by SelectNoEvent and UnselectNoEvent to change selection without the
        /// setter's events.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Written directly by MuteSV_SvChanged so that outside changes skip the setter's
        /// propagation to the rack side.
        /// </summary>
        private bool _isMuted;
        private bool _isSignalGenerationOn;

        /// <summary>
        /// When null, IsPolarityInverted reads false and ignores writes; GetPolaritySv is one way
        /// to look the variable up for a channel.
        /// </summary>
        protected StateVariable PolaritySv;
        /// <summary>
        /// Static fields resolved once through ServiceLocator when the class is first used, so
        /// these services must be registered before any Bandpass is touched.
        /// </summary>
        protected static readonly IEnumDescConverterCache _enumDescrCache = ServiceLocator.Instance.GetService<IEnumDescConverterCache>();
        protected static readonly IEventAggregator _eventAggregator = ServiceLocator.Instance.GetService<IEventAggregator>();        

        public event BandpassStateChangedDelegate BandpassAssociated;
        public event BandpassStateChangedDelegate BandpassUnassociated;
        public event BandpassStateChangedDelegate BandpassSelectionChanged;
        public event BandpassStateChangedDelegate BandpassMutingChanged;
        public event BandpassStateChangedDelegate BandpassPolarityChanged;
        public event BandpassStateChangedDelegate BandpassClicked;
        public event BandpassStateChangedDelegate BandpassSignalGenerationStatusChanged;
        public event BandpassStateChangedDelegate BandpassTouchEntered;
        /// <summary>
        /// Set at the end of Dispose so that repeated Dispose calls do nothing.
        /// </summary>
        public bool Disposed;

        /// <summary>
        /// The type string goes through the enum description cache, and OrigType keeps that value
        /// so it can be restored when a link that overwrote Type is dropped. The two handlers are
        /// attached before any link exists, so they also see the first association.
        /// </summary>
        public Bandpass(IVenueItem parentContainer, string type, BandpassStateChangedDelegate bandpassAssociated, BandpassStateChangedDelegate bandpassUnassociated)
        {
            ParentContainer = parentContainer;
            Type = _enumDescrCache.StringToEnum<BandpassChannelTypes>(type);
            OrigType = Type;
            BandpassAssociated += bandpassAssociated;
            BandpassUnassociated += bandpassUnassociated;
        }

        public virtual void Dispose()
        {
            if (Disposed) return;

            // The mute variable must be looked up before the link is cleared, because for a
            // non-rack channel the rack side is found only through AssociatedBandpass.
            var sv = GetAssociatedMuteSV();
            if (sv != null)
            {
                sv.SvChanged -= MuteSV_SvChanged;
            }

            // Clearing the link through the setter while the events are still attached raises
            // BandpassUnassociated and BandpassSelectionChanged, unhooks from the partner and
            // marks the document dirty.
            AssociatedBandpass = null;
            BandpassAssociated = null;
            BandpassUnassociated = null;
            BandpassSelectionChanged = null;
            BandpassMutingChanged = null;
            BandpassPolarityChanged = null;
            BandpassClicked = null;
            ControlViewModel = null;
            Disposed = true;
        }

        public Guid GuidId { get; set; }
        public IVenueItem ParentContainer { get; private set; }

        /// <summary>
        /// A Speaker bandpass channel can link to a Rack bandpass channel (and vice versa).  
        /// When one side is linked, the other side connects back via this instance property.
        /// </summary>
        public virtual IBandpass AssociatedBandpass
        {
            get
            {
                return _associatedBandpass;
            }
            set
            {
                // Assigning the same partner again returns early, so no events fire and the dirty
                // flag stays as it was.
                if (Equals(_associatedBandpass, value)) return;

                // Dropping the old partner: unhook from it, forget its preset, restore the
                // constructor type, then notify. Example: a Sub speaker channel linked to an S1
                // rack channel takes type S1, and unlinking returns it to Sub.
                if (_associatedBandpass != null)
                {
                    _associatedBandpass.BandpassUnassociated -= AssociatedBandpass_Unassociated;
                    _associatedBandpass = null;
                    _presetInfo = null;
                    Type = OrigType;
                    if (BandpassUnassociated != null) BandpassUnassociated(this);
                }
                _associatedBandpass = value;
                if (_associatedBandpass != null)
                {
                    // Subscribing here lets this side drop the link when the partner raises
                    // BandpassUnassociated; the partner's Type is adopted.
                    _associatedBandpass.BandpassUnassociated += AssociatedBandpass_Unassociated;
                    Type = value.Type;
                    if (BandpassAssociated != null) BandpassAssociated(this);
                }
                // Runs for link, unlink and replacement alike, so selection listeners and the
                // dirty flag see every real change.
                if (BandpassSelectionChanged != null) BandpassSelectionChanged(this);
                Caretaker.Instance.SetIsDirtyManually();
            }
        }

        public virtual int CircuitId { get; protected set; }
        public bool IsAssociated => AssociatedBandpass != null;
        public virtual int Index { get; protected set; }

        public bool IsSignalGenerationOn
        {
            get
            {
                return _isSignalGenerationOn;
            }
            set
            {
                // Ignored while unlinked, so an unassociated channel never changes its
                // signal-generation state.
                if (_isSignalGenerationOn == value || !IsAssociated) return;
                _isSignalGenerationOn = value;

                // The mute mediator is optional; without it only the event and the partner update
                // take place.
                var muteMediator = ServiceLocator.Instance.GetService<IMuteMediator>();
                if (null != muteMediator) muteMediator.SetSignalGenerationForBandpass(this, _isSignalGenerationOn);

                if (BandpassSignalGenerationStatusChanged != null) BandpassSignalGenerationStatusChanged.Invoke(this);

                if (null != muteMediator) muteMediator.NotifyOfSignalGenerationChange();

                // The rack side is this when it is a RackBandpass, else the partner. The equality
                // guard above ends the mutual calls: the partner's setter reaches back here, finds
                // the value equal and returns.
                IBandpass thisAsRack = (this is RackBandpass) ? this : null;
                var assocAsRack = AssociatedBandpass;
                var rackBandpass = thisAsRack != null ? thisAsRack : assocAsRack;
                if (rackBandpass != null && rackBandpass.IsSignalGenerationOn != _isSignalGenerationOn)
                {
                    rackBandpass.IsSignalGenerationOn = _isSignalGenerationOn;
                }
                // When this is the rack side, the block above found the value already equal and
                // this block updates the partner; otherwise the partner was already set above and
                // this check skips.
                if (AssociatedBandpass != null && AssociatedBandpass.IsSignalGenerationOn != _isSignalGenerationOn)
                {
                    AssociatedBandpass.IsSignalGenerationOn = _isSignalGenerationOn;
                }
            }
        }

        /// <summary>
        /// Similar to muted property, the selection is done with the channel and points to the event aggregator now
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected == value) return;
                    _isSelected = value;

                // The aggregator event is published inside this check, so it goes out only when at
                // least one local handler is attached.
                if (BandpassSelectionChanged != null) 
                {
                    BandpassSelectionChanged.Invoke(this);
                    _eventAggregator.Publish(new PMBandpassSelectionChangeEvent { Bandpass = this }, null);
                }
            }
        }
        
        public bool IsMuted
        {
            get { return _isMuted; }
            set
            {
                // UpdateAmpMuting runs before listeners are told, so the rack side already matches
                // when BandpassMutingChanged fires. This setter does not write the amplifier state
                // variable; SetMuteValue does.
                if (_isMuted == value) return;
                _isMuted = value;
                UpdateAmpMuting();
                if (BandpassMutingChanged != null) BandpassMutingChanged(this);
            }
        }

        /// <summary>
        /// This method updates the mute value for the amp
        /// If the "this" instance is of type RackBandpass, then it will update "this"
        /// Otherwise, it will update the AssociatedBandpass
        /// </summary>
        private void UpdateAmpMuting()
        {
            // When this is the rack side the comparison is always equal and nothing happens;
            // otherwise the partner's setter runs, and its own UpdateAmpMuting resolves to itself
            // or finds this side already equal.
            IBandpass thisAsRack = (this is RackBandpass) ? this : null;
            var assocAsRack = AssociatedBandpass;
            var rackBandpass = thisAsRack != null ? thisAsRack : assocAsRack;
            if (rackBandpass != null && rackBandpass.IsMuted != IsMuted)
            {
                rackBandpass.IsMuted = IsMuted;
            }
        }

        private void UpdateSV()
        {
            IBandpass thisAsRack = (this is RackBandpass) ? this : null;
            var associatedAsRack = AssociatedBandpass;

            // The rack side is driven only if it also exposes IChannelData with a device key and
            // channel numbers.
            var rackBandpass = (thisAsRack != null ? thisAsRack : associatedAsRack) as IChannelData;
            if (rackBandpass == null)
            {
                // No rack channel to drive, nothing else to do here...
                return;
            }

            // The main channel and each linked channel are written on the same device.
            SetMuteSv(rackBandpass.DeviceKey, rackBandpass.ChannelNumber, IsMuted);
            if (rackBandpass.HasLinkedChannels)
            {
                foreach (var linkedChannel in rackBandpass.LinkedChannels)
                {
                    SetMuteSv(rackBandpass.DeviceKey, linkedChannel, IsMuted);
                }
            }
        }

        private void SetMuteSv(IVenueElementKey deviceKey, int channel, bool muted)
        {
            var muteStateVariable = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.OutputMute);
            if (muteStateVariable == null) return;

            // Removing before adding leaves exactly one subscription from this instance, however
            // often the channel is written.
            muteStateVariable.SvChanged -= MuteSV_SvChanged;
            muteStateVariable.SvChanged += MuteSV_SvChanged;
            // Values are compared as integers and written only when they differ, with this as
            // sender so MuteSV_SvChanged ignores the echo.
            var svVal = Convert.ToInt64(muteStateVariable.Value);
            var convertVal = Convert.ToInt64(muted ? 1 : 0);
            if (svVal != convertVal)
                muteStateVariable.SetValue(this, muted ? 1 : 0);
        }

        public BandpassChannelTypes Type { get; set; }
        public BandpassChannelTypes OrigType { get; set; }

        /// <summary>
        /// True for S1, S2, S1S2, Sub and SubRear.
        /// </summary>
        public bool IsSubwooferType => BandpassTypesTests.IsSub(Type);

        /// <summary>
        /// Plain store; the AssociatedBandpass setter clears it when a link is dropped.
        /// </summary>
        public PresetInfo PresetInfo
        {
            get { return _presetInfo; }
            set { _presetInfo = value; }
        }

        public bool IsPolarityInverted
        {
            // A missing variable reads as not inverted; a value of 1 means inverted.
            get { return PolaritySv != null && (byte)PolaritySv.Value == 1; }
            set
            {
                // Writes are dropped when there is no variable or the value already matches, so
                // BandpassPolarityChanged fires only on an actual change.
                if (PolaritySv != null && value != ((byte)PolaritySv.Value == 1))
                {
                    PolaritySv.SetValue(this, value ? 1 : 0);
                    if (BandpassPolarityChanged != null) BandpassPolarityChanged(this);
                }
            }
        }

        /// <summary>
        /// The type is stored in its description-string form; when linked, the partner's index,
        /// circuit id and parent container path are added, so the partner needs a ParentContainer.
        /// </summary>
        public BandpassCopy Copy(Guid guid)
        {
            string bandpassType = _enumDescrCache.EnumToString<BandpassChannelTypes>(Type);
            if (IsAssociated)
                return new BandpassCopy(this.CircuitId, this.Index, bandpassType, this.AssociatedBandpass.Index, AssociatedBandpass.CircuitId, AssociatedBandpass.ParentContainer.Path, guid);
            return new BandpassCopy(this.CircuitId, this.Index, bandpassType, guid);
        }

        /// <summary>
        /// Raises the event only; no state changes.
        /// </summary>
        public void FireBandpasClicked()
        {
            if (BandpassClicked != null) BandpassClicked.Invoke(this);
        }

        public void FireBandpassTouchEntered()
        {
            if (BandpassTouchEntered != null) BandpassTouchEntered.Invoke(this);
        }

        public void Select()
        {
            IsSelected = true;
        }

        /// <summary>
        /// Changes the field without raising BandpassSelectionChanged or publishing the aggregator
        /// event.
        /// </summary>
        public void SelectNoEvent()
        {
            if (!IsSelected)
                _isSelected = true; // Set the underlying variable so event doesn't get triggered
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        /// <summary>
        /// Same as SelectNoEvent in the other direction: no event, no aggregator message.
        /// </summary>
        public void UnselectNoEvent()
        {
            if (IsSelected)
                _isSelected = false; // Set the underlying variable so event doesn't get triggered
        }

        /// <summary>
        /// Unlike the IsMuted setter, this also writes the amplifier state variables. UpdateSV runs
        /// even when IsMuted did not change, so it re-attaches the change handler and rewrites any
        /// variable that differs.
        /// </summary>
        public void SetMuteValue(bool isMute)
        {
            IsMuted = isMute;
            UpdateSV();
        }

        /// <summary>
        /// Returns null when the device node is missing or does not implement IDoSignalGeneration,
        /// else that node's polarity variable for the channel number.
        /// </summary>
        protected StateVariable GetPolaritySv(IChannelData c)
        {
            var node = NodeCollectionManager.Instance.GetNodeByKey(c.DeviceKey) as IDoSignalGeneration;
            if (node == null) return null;

            return node.GetPolarity(c.ChannelNumber);
        }

        /// <summary>
        /// The argument is ignored; clearing this side's link also raises this instance's own
        /// BandpassUnassociated.
        /// </summary>
        private void AssociatedBandpass_Unassociated(IBandpass bandpass)
        {
            AssociatedBandpass = null;
        }

        public ISelectable ControlViewModel { get; set; }

        /// <summary>
        /// Mirrors outside changes to the main channel's mute variable. Add requests, changes sent
        /// by this instance, other addresses (such as linked channels subscribed in SetMuteSv) and
        /// values that don't parse as integers are ignored. The field is set directly, so nothing
        /// is pushed back to the rack side or the amplifier; only BandpassMutingChanged fires.
        /// </summary>
        private void MuteSV_SvChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            var muteStateVariable = GetAssociatedMuteSV();

            if (type != eSvChangeType.AddRequest && sender != this && muteStateVariable != null && muteStateVariable.Address.Equals(sv.Address) && Int64.TryParse(sv.Value.ToString(), out var s))
            {
                _isMuted = ((byte)sv.Value == 1);
                if (BandpassMutingChanged != null) BandpassMutingChanged(this);
            }
        }

        /// <summary>
        /// Resolves the rack side, its channel data and its amplifier node in turn, returning null
        /// at the first missing step; otherwise it returns the output-mute variable of the main
        /// channel only.
        /// </summary>
        private StateVariable GetAssociatedMuteSV()
        {
            IBandpass thisAsRack = (this is RackBandpass) ? this : null;
            var associatedAsRack = AssociatedBandpass;

            var rackBandpass = (thisAsRack != null ? thisAsRack : associatedAsRack);
            if (rackBandpass == null) return null;

            var channelData = rackBandpass as IChannelData;
            if (channelData == null) return null;

            var amp = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);
            if (amp == null) return null;
            return PMAmplifierSVTableBasic.GetMonitorParameter(amp, channelData.ChannelNumber, PMMonitorParameterType.OutputMute);
        }

        public void ClearBandpassAssociation()
        {
            BandpassHelper.ClearBandpassAssociation(this);
        }

        /// <summary>
        /// Changes Type only; OrigType stays, so a later unlink restores OrigType rather than this
        /// value.
        /// </summary>
        public void ChangeBandpassChannel(BandpassChannelTypes newType)
        {
            Type = newType;
        }

        /// <summary>
        /// The hash follows GuidId, so GuidId must not change while the instance is a key in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return GuidId.GetHashCode();
        }
    }

    public static class BandpassTypesTests
    {
        /// <summary>
        /// A HighPass rack channel accepts any speaker type; otherwise the types must match, or a
        /// Sub or SubRear speaker may use an S1, S2 or S1S2 rack channel. Example: Sub with S2
        /// gives true, Low with Mid gives false.
        /// </summary>
        public static bool IsCompatible(BandpassChannelTypes speakerBandpass, BandpassChannelTypes rackBandpass)
        {
            if (rackBandpass == BandpassChannelTypes.HighPass) return true;
            if (rackBandpass == speakerBandpass) return true;
            if (speakerBandpass == BandpassChannelTypes.Sub && (rackBandpass == BandpassChannelTypes.S1 || rackBandpass == BandpassChannelTypes.S2 || rackBandpass == BandpassChannelTypes.S1S2)) return true;
            if (speakerBandpass == BandpassChannelTypes.SubRear && (rackBandpass == BandpassChannelTypes.S1 || rackBandpass == BandpassChannelTypes.S2 || rackBandpass == BandpassChannelTypes.S1S2)) return true;
            return false;
        }

        /// <summary>
        /// Same rule by type name, without the HighPass case.
        /// </summary>
        public static bool IsCompatible(string speakerBandpass, string rackBandpass)
        {
            if (rackBandpass == speakerBandpass) return true;
            if (speakerBandpass == "SUB" && (rackBandpass == "S1" || rackBandpass == "S2" || rackBandpass == "S1S2")) return true;
            if (speakerBandpass == "SUB_REAR" && (rackBandpass == "S1" || rackBandpass == "S2" || rackBandpass == "S1S2")) return true;
            return false;
        }

        ///<summary>
        /// The LMH and frequency fill are the only modes that have restrictions changing bandpasses. 
        /// Restrictions for each mode:
        /// LMH = who cares
        /// Cardioid = Who cares as all speakers and sub have identical lmh and sub settings and no signal processing fields modified
        /// Delay = Who cares as all speakers have basic lmh setting
        /// Mono sub = Who cares
        /// Freq fill = only restricted on transitioning from sub to speaker channels
        /// Dist fill = none
        /// all amp mode = none.
        /// Mono sub speaker = who cares.  
        /// </summary>
        /// <param name="speakerBandpass"></param>
        /// <param name="rackBandpass"></param>
        /// <param name="isDistFill"></param>
        /// <returns></returns>
        public static bool CanChangeBandpass(BandpassChannelTypes speakerBandpass, BandpassChannelTypes rackBandpass, bool isDistFill)
        {
            //Trying to switch amp mode when in dist fill is not an issue
            if (isDistFill) return true;

            //switching between speaker bandpasses is never a problem
            if (IsLowMidHigh(speakerBandpass) && IsLowMidHigh(rackBandpass)) return true;

            // Reached only when at least one type is not Low, Mid, High or FullRange. Example:
            // speaker High with rack S1 enters this branch, and S1 is neither Mid nor Low, so the
            // result is true.
            if (speakerBandpass == BandpassChannelTypes.High || speakerBandpass == BandpassChannelTypes.FullRange)
            {
                return rackBandpass != BandpassChannelTypes.Mid && rackBandpass != BandpassChannelTypes.Low;
            }

            // False only when the rack is High or FullRange and the speaker is Mid or Low.
            return rackBandpass != BandpassChannelTypes.High && rackBandpass != BandpassChannelTypes.FullRange ||
                   speakerBandpass != BandpassChannelTypes.Mid && speakerBandpass != BandpassChannelTypes.Low;
        }

        public static bool IsLowMidHigh(BandpassChannelTypes bp)
        {
            return bp == BandpassChannelTypes.High || bp == BandpassChannelTypes.FullRange || bp == BandpassChannelTypes.Mid || bp == BandpassChannelTypes.Low;
        }

        /// <summary>
        /// Declared as an extension method, so callers may write Type.IsSub(); IsSubwooferType
        /// calls it in the static form.
        /// </summary>
        public static bool IsSub(this BandpassChannelTypes bp)
        {
            return bp == BandpassChannelTypes.S1 || bp == BandpassChannelTypes.S2 || bp == BandpassChannelTypes.S1S2 || bp == BandpassChannelTypes.Sub || bp == BandpassChannelTypes.SubRear;
        }
    }
}
