/*
 * Runs two shell paths end to end: a modal Dialog<string>, and the venue model turning products
 * into devices. The dialog is answered before its constructor returns. To answer it, a Windows
 * Forms timer on the same message loop finds the newest open form, records the text of its focused
 * control and presses its accept button. The device test starts from a fresh NodeCollectionManager
 * singleton and destroys it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Tests.PMVenue;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using Xunit;

namespace Tests.PMShell
{
    // Links the shell's jobs go through: 047's Dialog<T> asking with a default answer, and 036's
    // VenueModel adding products to a venue.
    public class ShellLinksTests
    {
        [Fact]
        public void ADialogGivesTheFocusAndEnterToItsDefaultAnswer()
        {
            string focused = null;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault();
                    if (form == null) return;
                    // The timer is stopped before the click so that a later tick cannot act on
                    // another form.
                    timer.Stop();
                    focused = form.ActiveControl?.Text;
                    if (form.AcceptButton != null) form.AcceptButton.PerformClick(); else form.Close();
                };
                timer.Start();
                var dialog = new Dialog<string>(DialogType.QuestionDialog, "No", "", "Save the venue?", "Yes", "No", "Cancel");
                Assert.Equal("No", dialog.GivenResponse);
            }
            Assert.Equal("No", focused);
        }

        [Fact]
        public void ProductsAddedToAVenueBecomeDevicesOfTheirClassAtFreeAddresses()
        {
            NodeCollectionManager.DestroyInstance();    // an empty venue
            NodeCollectionManager.CreateInstance();
            try
            {
                var model = VenueModelTests.NewModel();
                var classes = new[] { typeof(RalbeLor.DSi2), typeof(GarlaRa.GarlaRa) };   // 0xFF17 and 76
                var added = classes.Select(t => (Node)model.CreateAndInsertDevice(
                    Mock.Of<IProductInfo>(p => p.ProductName == ProductDefinitionNode.Get(t).Name), null)).ToList();

                Assert.Equal(classes, added.Select(n => n.GetType()));
                // Addresses are handed out from 1 in the order the products are added, because the
                // venue started empty.
                Assert.Equal(new ushort[] { 1, 2 }, added.Select(n => n.Address));
                Assert.Equal(2, NodeCollectionManager.Instance.VenueNodeCount);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}
