/*
 * Runs the load simulator form while hooking a resolver that loads PerformanceManager assemblies
 * from the application folder; it starts logging before the form, logs any exception that escapes,
 * then stops logging and unhooks the resolver.
 */
using System;
using System.Windows.Forms;
using EventLog;
using Foundation.Interfaces;

namespace LoadSimApp
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

			// If logging cannot start, no form is shown, and the resolver is unhooked before
			// returning.
			if (!TeltaNexLog.Start("LoadSimulatorLog", Application.ProductVersion, (IApplicationFeedback)null))
			{
				AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
				return;
			}

			try
			{
				Application.Run(new LoadSimForm());
			}
			catch (Exception ex)
			{
				TeltaNexLog.Catastrophic(ex);
				try
				{
					Application.Exit();
				}
				catch
				{
				}
			}
			finally
			{
				TeltaNexLog.Stop();
				AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
			}
		}

		private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			// Only names starting with PerformanceManager are served, from the executable in the
			// startup folder; a missing file or load error returns null, so resolution fails
			// normally.
			if (args.Name.StartsWith("PerformanceManager"))
			{
				try
				{
					string perfManagerPath = System.IO.Path.Combine(Application.StartupPath, "Performance Manager.exe");
					if (System.IO.File.Exists(perfManagerPath))
					{
						return System.Reflection.Assembly.LoadFrom(perfManagerPath);
					}
				}
				catch
				{
				}
			}
			return null;
		}
	}
}
