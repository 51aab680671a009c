/*
 * Checks SoundwebLondonLinkingObject: its default name, that it keeps a single linking variable,
 * its device XML, and that a name change published for its linking variable renames it. It also
 * checks that the rename is announced with the old name. The London plugin is loaded under an
 * extern alias, so its types can be told apart from same-named ones elsewhere.
 */
extern alias london;

using Foundation.Interfaces;
using london::RALRAREX.Common;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using LinkEvents = london::Utilities.LinkEventService;

namespace Tests.DevicePlugins
{
    public class SoundwebLondonLinkingTests
    {
        /// <summary>
        /// A minimal model carrying a variable and a name, enough to send in a link change message.
        /// </summary>
        class LinkItem : ILinkedStateVariableModel, INameable
        {
            public StateVariable SV { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void LinkingObjectCreatesOneLinkingSvWritesDeviceXmlAndFollowsTheLinkName()
        {
            var link = new SoundwebLondonLinkingObject(0x1a);
            try
            {
                Assert.Equal("New parameter link", link.Name);
                link.CreateLinkingSV();
                // A second call adds nothing, so the object keeps exactly one variable.
                link.CreateLinkingSV();
                Assert.Single(link.StateVariables.Collection);

                var xml = link.GetDeviceFormattedXML();
                // The H element's O attribute is the object id in lowercase hex: 0x1a gives "1a".
                Assert.Equal("1a", xml.Element("H").Attribute("O").Value);
                Assert.Equal("0", xml.Element("S").Attribute("V").Value);

                SoundwebLondonLinkingObjectNameChangedMessage renamed = null;
                System.Action<SoundwebLondonLinkingObjectNameChangedMessage> heard = m => renamed = m;
                LinkEvents.Instance.Subscribe(heard);
                var item = new LinkItem { SV = link.LinkingSV, Name = "Stage gain" };
                // The message names the item whose variable is this link's linking variable, so
                // the link takes the item's name.
                LinkEvents.Instance.Publish(new ExplorerLinkChangedTypeMessage(item, ExplorerLinkChangedTypeMessage.LinkChangeType.Name));
                // The handler is removed before the asserts, so it can't catch later messages from
                // the shared service.
                LinkEvents.Instance.Unsubscribe(heard);
                Assert.Equal("Stage gain", link.Name);
                Assert.Equal("New parameter link", renamed.OldName);
            }
            finally
            {
                // Dispose runs in the finally block even if an assert fails.
                link.Dispose();
            }
        }
    }
}
