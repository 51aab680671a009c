/*
 * Builds four arrays under a fresh node-collection manager, aliases left and centre each to right,
 * and checks linking, renaming and clearing. Through right, left sees both centre and right as
 * linked, and centre sees left. Renaming left to the unlinked subs array's name fails, while
 * renaming it to the linked right array's name succeeds. Clearing the links leaves the stored
 * alias keys in place.
 */
using System.Linq;
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class AliasedArrayTests
    {
        [Fact]
        public void AliasesLinkEveryArrayOfTheTemplateKeepTheirKeysAndARenameMayNotTakeAnotherGroupsName()
        {
            // The singleton has to exist before arrays go into its root collection. The finally
            // block destroys it so later tests do not start with this venue.
            NodeCollectionManager.CreateInstance();
            try
            {
                var left = new CircuitableGriddedNodeCollection("Left", null);
                var right = new CircuitableGriddedNodeCollection("Right", new Mock<IVenueElementKey>().Object);
                var centre = new CircuitableGriddedNodeCollection("Centre", null);
                var subs = new CircuitableGriddedNodeCollection("Subs", null);
                NodeCollectionManager.Instance.RootNodeCollection.Collection.AddRange(new[] { left, right, centre, subs });

                left.AddAliasedArray(right);
                centre.AddAliasedArray(right);

                Assert.Equal(new[] { centre, right }, left.GetLinkedArrays(false).OrderBy(a => a.Name));
                Assert.Contains(left, centre.GetLinkedArrays(false));
                Assert.False(subs.IsRepeatingTemplate);
                Assert.False(left.IsSystemGroupRenameSuccess("Subs"));
                Assert.True(left.IsSystemGroupRenameSuccess("Right"));
                Assert.Equal("Right", left.Name);

                left.ClearAliasedArrays();
                Assert.Empty(left.GetLinkedArrays(false));
                // Only right was given a key, and AliasedArrayKeys still holds it after the links
                // are cleared.
                Assert.Equal(new[] { right.Key }, left.AliasedArrayKeys);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
