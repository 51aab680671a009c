using System;
using System.Globalization;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace PanelHost
{
    /// <summary>
    /// PanelHost CLASSID [MODEL [WINDOW]]: opens the product panel of an offline device of that class id
    /// (decimal or 0x hex); MODEL picks among products sharing the class id ("" for none); WINDOW
    /// (a form address of the device) opens that window of it as well.
    /// </summary>
    static class Program
    {
        static readonly string[] Plugins = { "CyriTix", "RalbeLor", "SelraVio", "GarlaRa4", "CybeVel", "GarlaRa", "BriteRa", "DrivePack", "PrinoMex", "VALVAVELtelveroUberRack", "WelneTix" };

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PanelHost CLASSID [MODEL [WINDOW]]");
                return 2;
            }
            string id = args[0];
            ushort classId = id.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ushort.Parse(id.Substring(2), NumberStyles.HexNumber)
                : ushort.Parse(id);

            Application.EnableVisualStyles();
            WinFormsDisplayPanel display = new WinFormsDisplayPanel();
            // No composition root here: a node asking for a service (the workflow state machine) gets none.
            Caliburn.Micro.IoC.GetInstance = (t, k) => null;
            DeviceHost.LoadPlugins(Plugins);
            DeviceHost.Start(display);
            Node node = DeviceHost.CreateOfflineNode(classId, args.Length > 1 && args[1] != "" ? args[1] : null, 1);
            if (node == null)
            {
                Console.Error.WriteLine("no device class for class id {0}", classId);
                return 1;
            }
            FormProxy proxy = DeviceHost.OpenProductPanel(node);
            if (display.Shown.Count == 0)
            {
                Console.Error.WriteLine("{0} has no product panel", node.ClassName);
                return 1;
            }
            if (args.Length > 2)
                display.DisplayPanel(node.FormFactory(new FormId(node.Address, 0, uint.Parse(args[2])), Foundation.FormTypes.Control));
            foreach (Form shown in display.Shown)
                Console.WriteLine("{0}: {1}", node.ClassName, shown.Text);
            Application.Run(display.Shown[0]);
            return 0;
        }
    }
}
