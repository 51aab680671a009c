/*
 * Wraps the input status state of one amplifier channel on a device. The constructor gets the
 * channel's source data through a subclass hook and looks up the control-link and state-variable
 * services. Subclasses attach state variables with SubscribeForSvChangeEvents, and each change
 * those variables raise is passed on through InputSourceStatusChanged with the original sender.
 * Instances come from CreateInputStatusData.
 */
using System;
using System.Collections.Generic;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Storage
{
    public abstract class BaseInputStatusData : IDisposable
    {
        protected InputSourceData _inputSourceData;

        protected IControlLinkManager _clm;
        protected IStateVariableItemService _sviService;

        public InputStatus CurrentInputStatus { get; protected set; }

        public abstract void AddToControlLinkManager(IHProControl ctrl);
        public abstract void RemoveFromControlLinkManager(IHProControl ctrl);

        public event SvChangeHandler InputSourceStatusChanged;

        protected BaseInputStatusData(Node device, int ampChannelNumber)
        {
            // This runs inside the base constructor, before any derived constructor body, so an
            // override cannot rely on fields that the derived constructor sets.
            _inputSourceData = GetInputSourceData(device, ampChannelNumber);
            _clm = Utilities.ServiceLocator.Instance.GetService<IControlLinkManager>();
            _sviService = Utilities.ServiceLocator.Instance.GetService<IStateVariableItemService>();
        }

        protected abstract InputSourceData GetInputSourceData(Node device, int ampChannelNumber);

        public virtual void Dispose()
        {
            // Removes every listener of InputSourceStatusChanged; subscriptions to state variables
            // stay in place until UnSubscribeForSvChangeEvents removes them.
            InputSourceStatusChanged = null;
        }

        protected virtual void StateVariableChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            InputSourceStatusChanged?.Invoke(sender, sv, type);
        }

        protected void SubscribeForSvChangeEvents(StateVariable sv)
        {
            // A null variable is ignored, and subscribing the same variable twice passes on each
            // of its changes twice.
            if(sv != null)
                sv.SvChanged += StateVariableChanged;
        }

        protected void UnSubscribeForSvChangeEvents(StateVariable sv)
        {
            if(sv != null)
                sv.SvChanged -= StateVariableChanged;
        }

        public static BaseInputStatusData CreateInputStatusData(Node device, int ampChannelNumber)
        {
            // Always builds InputStatusData, whatever device or channel is given.
            return new InputStatusData(device, ampChannelNumber);
        }
    }

    public class InputSourceData
    {
        public KeyValuePair<StateVariable, string>[] Pairs { get; set; }
    }
}
