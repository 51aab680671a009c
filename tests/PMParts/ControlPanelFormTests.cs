/*
 * Checks that the context menu ControlPanelForm gives its panel's controls lays out the selected
 * controls relative to the first one selected. The helper Item finds a menu entry by the texts of
 * its nested items. The test clicks Align Lefts and then Make Vertical Spacing Equal, so the
 * spacing step runs on controls that are already aligned.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Components;
using TELTANEX.VALRIBEX.Controls;
using Xunit;

namespace Tests.PMParts
{
    public class ControlPanelFormTests
    {
        static ToolStripMenuItem Item(ToolStripItemCollection items, params string[] path)
        {
            var item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == path[0]);
            // Each call handles one path element: for Layout, Align, Align Lefts it finds Layout,
            // then Align in Layout's drop-down, then returns Align Lefts.
            return path.Length == 1 ? item : Item(item.DropDownItems, path.Skip(1).ToArray());
        }

        [Fact]
        public void TheControlsMenuLaysOutTheSelectedControlsFromTheFirstOne()
        {
            var panel = new TeltaNexFormBase();
            var a = new Button { Bounds = new Rectangle(10, 10, 50, 20) };
            var b = new Button { Bounds = new Rectangle(30, 40, 80, 30) };
            var c = new Button { Bounds = new Rectangle(20, 100, 40, 10) };
            panel.Controls.AddRange(new Control[] { a, b, c });
            using (var form = new ControlPanelForm(panel))
            {
                form.SelectedControls.AddRange(new Control[] { a, b, c });
                var menu = a.ContextMenuStrip.Items;
                Item(menu, "Layout", "Align", "Align Lefts").PerformClick();
                Assert.Equal(new[] { 10, 10, 10 }, new[] { a.Left, b.Left, c.Left });

                // Gaps 10 and 30 become their average, 20, in top-to-bottom order.
                Item(menu, "Layout", "Space", "Make Vertical Spacing Equal").PerformClick();
                Assert.Equal(new[] { 10, 50, 100 }, new[] { a.Top, b.Top, c.Top });
            }
        }
    }
}
