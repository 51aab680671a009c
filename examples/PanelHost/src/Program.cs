using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace PanelHost
{
    /// <summary>
    /// PanelHost CLASSID [MODEL [WINDOW]]: opens the product panel of an offline device of that class id
    /// (decimal or 0x hex); MODEL picks among products sharing the class id ("" for none); WINDOW
    /// (a form address of the device) opens that window of it as well. Several class ids (32,32) make a
    /// device of each, and WINDOW names the master product opened over them instead.
    /// </summary>
    static class Program
    {
        static readonly string[] Plugins = { "CyriTix", "RalbeLor", "SelraVio", "GarlaRa4", "CybeVel", "GarlaRa", "BriteRa", "DrivePack", "PrinoMex", "VALVAVELtelveroUberRack", "WelneTix" };

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PanelHost CLASSID[,CLASSID...] [MODEL [WINDOW]]");
                return 2;
            }
            ushort[] classIds = args[0].Split(',').Select(id => id.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? ushort.Parse(id.Substring(2), NumberStyles.HexNumber)
                : ushort.Parse(id)).ToArray();

            Application.EnableVisualStyles();
            WinFormsDisplayPanel display = new WinFormsDisplayPanel();
            // No composition root here: a node asking for a service (the workflow state machine) gets none.
            Caliburn.Micro.IoC.GetInstance = (t, k) => null;
            DeviceHost.LoadPlugins(Plugins);
            DeviceHost.Start(display);
            string model = args.Length > 1 && args[1] != "" ? args[1] : null;
            List<Node> nodes = classIds.Select((c, i) => DeviceHost.CreateOfflineNode(c, model, (ushort)(i + 1))).ToList();
            Node node = nodes[0];
            if (nodes.Contains(null))
            {
                Console.Error.WriteLine("no device class for class id {0}", classIds[nodes.IndexOf(null)]);
                return 1;
            }
            if (nodes.Count > 1)
                DeviceHost.OpenMasterProduct(nodes, args.Length > 2 ? args[2] : null);
            else
                DeviceHost.OpenProductPanel(node);
            if (display.Shown.Count == 0)
            {
                Console.Error.WriteLine(nodes.Count > 1 ? "no master product \"{1}\" for class ids {2}" : "{0} has no product panel", node.ClassName, args.Length > 2 ? args[2] : "", args[0]);
                return 1;
            }
            if (args.Length > 2 && classIds.Length == 1)
                display.DisplayPanel(node.FormFactory(new FormId(node.Address, 0, uint.Parse(args[2])), Foundation.FormTypes.Control));
            foreach (Form shown in display.Shown)
                Console.WriteLine("{0}: {1}", node.ClassName, shown.Text);
            Application.Run(display.Shown[0]);
            return 0;
        }
    }
}
