using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;

namespace Foundation {
    public class VersionUtilities {
        public static readonly Uri ProductDownloadUri = new Uri( "http://www.vendor.example/www/products/tour-sound/performance-manager" );
        public static readonly Version CurrentApplicationVersion = new Version( System.Windows.Forms.Application.ProductVersion );

        // The appSettings key "SupportedVersionsUri" points the check elsewhere (a loopback server in tests and runs).
        private static readonly Uri SupportedVersionsUri = new Uri( System.Configuration.ConfigurationManager.AppSettings["SupportedVersionsUri"] ?? "ftp://ftp.vendor.example/ExceptionTracker/PMVersions.txt" );
        private static readonly NetworkCredential FtpCredentials = new NetworkCredential( "<ftp-user>", "<ftp-password>" );

        public static async Task<Version[]> GetValidVersionsAsync() {
            var wc = new WebClient() {
                Proxy = null,
                Credentials = FtpCredentials
            };

            var content = await wc.DownloadStringTaskAsync( SupportedVersionsUri );
            return content
                .Split( new[] { '\n', '\r' } )
                .Where( s => !string.IsNullOrWhiteSpace( s ) )
                .Select( v => new Version( v ) )
                .ToArray();
        }

        public static async Task<bool> IsCurrentVersionSupported() {
            var validVersions = await GetValidVersionsAsync();
            return validVersions.Contains( CurrentApplicationVersion );
        }

        public static async Task<Version> GetLatestVersionAsync() {
            var validVersions = await GetValidVersionsAsync();
            return validVersions.Max();
        }

        public static async Task<VersionInfo> GetVersionInfoAsync() {
            var latest = await GetLatestVersionAsync();
            return new VersionInfo {
                LatestAvailableVersionString = latest.ToString(),
                ProductInfoUriString = ProductDownloadUri.ToString()
            };
        }
    }

    /// <summary>
    /// The newest supported version and the page that describes it.
    /// </summary>
    public class VersionInfo {
        public string LatestAvailableVersionString { get; set; }
        public string ProductInfoUriString { get; set; }
    }
}
