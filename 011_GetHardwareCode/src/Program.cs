using System;
using System.IO;
using System.Diagnostics;
using Features;

namespace GetHardwareCode
{
    class Program
    {
        static void Main(string[] args)
        {
            string hardwarecode = Feature.GetHardwareCode();
            Console.Out.WriteLine(hardwarecode);
            // make sure that 0th argument is target file name
            string outfile;
            if (args.Length == 0)
            {
                outfile = Path.GetTempFileName();
                // The .txt extension makes Process.Start below open the file in the associated
                // text editor.
                outfile = Path.ChangeExtension(outfile, ".txt");
            }
            else
                outfile = args[0];
            StreamWriter writer = new StreamWriter(outfile);
            // Write adds no newline, so the file holds only the code.
            writer.Write(hardwarecode);
            writer.Close();
            Console.Out.WriteLine("Code file has been created");
            try
            {
                Process.Start(outfile);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // No program here opens the file: say so, the file stands written.
                Console.Error.WriteLine("Could not open " + outfile + ": " + e.Message);
            }
        }
    }
}
