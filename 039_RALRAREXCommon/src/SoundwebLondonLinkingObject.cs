/*
 * Represents a linking object at a numeric address that owns a collection of state variables,
 * reports changes to that collection to an ISVNotificationProvider, renames itself when its
 * explorer link is renamed, and writes itself out as device XML. The constructor subscribes to the
 * link event service and to the collection's SVAdded and SVRemoved events, and Dispose removes
 * those subscriptions. Additions are forwarded only while the object is reachable through its
 * virtual device and a node registered in NodeCollectionManager. Removals are always forwarded.
 * TemporarilySuspendSendingSvAddedNotification lets callers add state variables without raising
 * addition notifications.
 */
using System;
using System.Xml.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace RALRAREX.Common
{
    public class SoundwebLondonLinkingObject : Object, IWriteDeviceFormattedXML
    {
        /// <summary>
        /// Widens the 16-bit address into Address and replaces a null or empty name with a default
        /// name.
        /// </summary>
        public SoundwebLondonLinkingObject(ushort address, string name = "")
        {
            Address = (uint)address;
            
            if (string.IsNullOrEmpty(name))
            {
                name = "New parameter link";
            }

            Name = name;

            // Each subscription made here is removed again in Dispose.
            Utilities.LinkEventService.Instance.Subscribe<ExplorerLinkChangedTypeMessage>(HandleLinkChangedType);
            StateVariables.SVAdded += StateVariables_SVAdded;
            StateVariables.SVRemoved += StateVariables_SVRemoved;
        }

        /// <summary>
        /// Call TemporarilySuspendSendingSvAddedNotification in a using block to suspend sending SVAdded notifications.
        /// </summary>
        public IDisposable TemporarilySuspendSendingSvAddedNotification()
        {
            return new DisposableTransaction(this);
        }

        /// <summary>
        /// Detaches the parent's SVAdded handler when created and reattaches it on Dispose, so
        /// state variables added inside the using block produce no StateVariableAdded notification.
        /// </summary>
        private class DisposableTransaction : IDisposable
        {
            private SoundwebLondonLinkingObject _parentClass;

            public DisposableTransaction(SoundwebLondonLinkingObject parentClass)
            {
                _parentClass = parentClass;
                _parentClass.StateVariables.SVAdded -= _parentClass.StateVariables_SVAdded;
            }
            public void Dispose()
            {
                _parentClass.StateVariables.SVAdded += _parentClass.StateVariables_SVAdded;
            }
        }

        public override void Dispose()
        {
            Utilities.LinkEventService.Instance.Unsubscribe<ExplorerLinkChangedTypeMessage>(HandleLinkChangedType);
            StateVariables.SVAdded -= StateVariables_SVAdded;
            StateVariables.SVRemoved -= StateVariables_SVRemoved;
            base.Dispose();
        }

        /// <summary>
        /// Creates the linking state variable with index 0 at most once; later calls keep the
        /// existing one. Adding it passes through the SVAdded handler.
        /// </summary>
        public void CreateLinkingSV()
        {
            if (LinkingSV == null)
            {
                LinkingSV = new LinkingOnOffSV(0, this);
                StateVariables.Add(LinkingSV);
            }
        }

        public LinkingOnOffSV LinkingSV { get; private set; }
       
        /// <summary>
        /// The cast requires every added state variable to implement IDeviceStateVariable.
        /// </summary>
        private void StateVariables_SVAdded(StateVariable sv)
        {
            if (ObjectIsPartOfNodeCollectionStructure())
            {
                IoC.Get<ISVNotificationProvider>().StateVariableAdded((IDeviceStateVariable)sv);
            }
        }

        /// <summary>
        /// True only when the virtual device lists this object under its own Address and the
        /// device's node is found by address in NodeCollectionManager; the short-circuit order
        /// avoids dereferencing a null device or node.
        /// </summary>
        private bool ObjectIsPartOfNodeCollectionStructure()
        {
            return VirtualDevice != null &&
                   VirtualDevice.Objects.Contains(Address) &&
                   VirtualDevice.Node != null &&
                   NodeCollectionManager.Instance.GetNodeByAddress(VirtualDevice.Node.Address) != null;
        }

        /// <summary>
        /// Unlike additions, removals are forwarded without checking the node structure.
        /// </summary>
        private void StateVariables_SVRemoved(StateVariable sv)
        {
            IoC.Get<ISVNotificationProvider>().StateVariableRemoved((IDeviceStateVariable)sv);
        }

        /// <summary>
        /// Builds an Obj element whose first child H carries the object, virtual device and node
        /// addresses as lowercase hex (address 26 becomes "1a"), followed by one element per state
        /// variable in collection order.
        /// </summary>
        public XElement GetDeviceFormattedXML()
        {
            XElement uberNode = new XElement("Obj");
            XElement myNode = new XElement("H");

            myNode.SetAttributeValue("O", Address.ToString("x"));
            myNode.SetAttributeValue("V", IQAddress.vd.ToString("x"));
            myNode.SetAttributeValue("N", IQAddress.node.ToString("x"));

            uberNode.Add(myNode);

            foreach (object o in StateVariables.Collection)
            {
                var generator = o as IGenerateRALRAREXDeviceXML;
                // If any state variable cannot generate device XML, the whole result is null
                // rather than a partial element.
                if (generator == null) { return null; }
                uberNode.Add(generator.GenerateDeviceXML());
            }

            return uberNode;
        }

        /// <summary>
        /// Reacts only to name-change messages for a state variable owned by this object that carry
        /// a different name; it then adopts that name and publishes the old and new names together
        /// with this object's address.
        /// </summary>
        public void HandleLinkChangedType(ExplorerLinkChangedTypeMessage message)
        {
            if (!message.Model.SV.Parent.Equals(this) || message.Type != ExplorerLinkChangedTypeMessage.LinkChangeType.Name ||
                Name.Equals(((INameable)message.Model).Name)) return;

            var oldName = Name;
            Name = ((INameable)message.Model).Name;
            Utilities.LinkEventService.Instance.Publish(new SoundwebLondonLinkingObjectNameChangedMessage(this.IQAddress, oldName, this.Name));
        }
    }
}
