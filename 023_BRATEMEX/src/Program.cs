using System;
using System.Windows.Forms;

namespace BRATEMEX
{
    internal static class Program
    {
        /// <summary>Starts LAC on its own, as 048's LACWrapper prepares it: LACinit, then the window.</summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LAC lac = new LAC("LAC");
            if (lac.LACinit())
                Application.Run(lac);
        }
    }
}
