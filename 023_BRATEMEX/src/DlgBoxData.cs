/*
 * Shows a dialog whose list box is a copy of another list box's items, with one entry preselected.
 * The caller constructs it with a number that ends up in the list box's Tag, then calls InitBox to
 * copy the items and choose the entry before the form loads. The list is owner-drawn, so each item
 * must be a string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace BRATEMEX
{
    public partial class DlgBoxData : Form
    {

        /// <summary>
        /// Set by the constructor; copied into lbBox.Tag when the form loads.
        /// </summary>
        private int Num;
        /// <summary>
        /// Index used to choose the preselected entry; stays 0 unless InitBox runs before the form
        /// loads.
        /// </summary>
        private int Ind = 0;

        public DlgBoxData(int N)
        {
            InitializeComponent();

            Num = N;
        }

        public void InitBox(ListBox lb, int N, float[] SA, float[] Att, float[] Del)
        {

            // Matches the source list's height so the copy shows the same number of rows.
            lbBox.Height = lb.Height;

            lbBox.Items.Clear();
            for (int i = 0; i < lb.Items.Count; i++)
            {
                lbBox.Items.Add(lb.Items[i]);
            }

            Ind = N;
        }

        private void DlgBoxData_Load(object sender, EventArgs e)
        {
            lbBox.Tag = Num;

            // Values of 14 or more select one entry earlier: Ind 15 selects index 14, while Ind 13
            // selects 13.
            if (Ind < 14)
                lbBox.SelectedIndex = Ind;
            else
                lbBox.SelectedIndex = Ind - 1;
        }



        private void lbBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 (empty list) draws nothing.
            if (e.Index >= 0)
            {
                using (SolidBrush br = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                }

                using (SolidBrush br = new SolidBrush(e.ForeColor))
                {
                    // The cast requires every copied item to be a string.
                    e.Graphics.DrawString((string)lbBox.Items[e.Index], e.Font, br, e.Bounds,
                                          StringFormat.GenericDefault);
                }

                e.DrawFocusRectangle();
            }
        }



        private void lbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
