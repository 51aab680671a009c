namespace TELTANEX.VALRIBEX.Networking {
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using Utilities;

	/// <summary>
	/// The static routes file: one "address active" line a route (active is 1 or 0), lines
	/// starting with ';' are comments. A null path means the file in the networking folder.
	/// Programs sharing the file take a named mutex around each access.
	/// </summary>
	public class StaticRouteCollection {
		private const string ACCESS_MUTEX = "TELTANEX.VALRIBEX.StaticRoutesAccess";
		private static readonly StaticRouteCollection _instance = new StaticRouteCollection();

		public static StaticRouteCollection GetInstance() {
			return _instance;
		}

		public static string DefaultFilePath {
			get { return Path.Combine(TeltaNexApplication.NetworkingFolderPath, "StaticRoutes.txt"); }
		}

		public List<IStaticRouteItem> ReadStaticRoutesFromFileOnDisk(string path) {
			path = path ?? DefaultFilePath;
			List<IStaticRouteItem> routes = new List<IStaticRouteItem>();
			if (!File.Exists(path))
				return routes;
			using (Mutex access = new Mutex(false, ACCESS_MUTEX)) {
				access.WaitOne();
				try {
					foreach (string line in File.ReadAllLines(path)) {
						string s = line.Trim();
						if (s.Length == 0 || s.StartsWith(";"))
							continue;
						string[] fields = s.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
						if (routes.Any(r => r.IP == fields[0]))
							continue;
						routes.Add(new StaticRouteItem(fields[0], fields.Length < 2 || fields[1] == "1"));
					}
				}
				finally {
					access.ReleaseMutex();
				}
			}
			return routes;
		}

		public void WriteStaticRoutesToDisk(List<IStaticRouteItem> routes, string path) {
			path = path ?? DefaultFilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (Mutex access = new Mutex(false, ACCESS_MUTEX)) {
				access.WaitOne();
				try {
					File.WriteAllLines(path, new[] { "; static routes: address active(1/0)" }.Concat(
						routes.Select(r => r.IP + " " + (!(r is StaticRouteItem) || ((StaticRouteItem)r).IsActive ? "1" : "0"))));
				}
				finally {
					access.ReleaseMutex();
				}
			}
		}
	}
}
