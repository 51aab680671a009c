using System.Drawing;
using System.Windows.Forms;

namespace CyriTix
{
    /// <summary>
    /// The preset colour picker: one square a colour, in PresetColorEnum order, each label's Tag
    /// its colour index. BraveRiaPresets.SetupColorPicker shows which one is selected.
    /// </summary>
    public class PresetColorLabels : UserControl
    {
        public Label lblBlue = new Label();
        public Label lblGrey = new Label();
        public Label lblRed = new Label();
        public Label lblGreen = new Label();
        public Label lblViolet = new Label();
        public Label lblGold = new Label();
        public Label lblAqua = new Label();
        public Label lblOrange = new Label();

        public PresetColorLabels()
        {
            Label[] labels = { lblBlue, lblGrey, lblRed, lblGreen, lblViolet, lblGold, lblAqua, lblOrange };
            SuspendLayout();
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Size = new Size(16, 16);
                labels[i].Location = new Point(i * 18, 0);
                labels[i].BackgroundImageLayout = ImageLayout.Stretch;
                labels[i].Tag = (ushort)i;
                Controls.Add(labels[i]);
            }
            Size = new Size(labels.Length * 18, 16);
            ResumeLayout(false);
        }
    }
}
