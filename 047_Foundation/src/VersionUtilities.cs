/*
 * Downloads a text list of supported version numbers and answers questions about it: whether the
 * running build is listed, which listed version is highest, and a summary object holding that
 * version and the product page. Each public query downloads the list again, since nothing is
 * cached between calls.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using ApplicationUpdater.Utilities;

namespace Foundation {
    public class VersionUtilities {
        public static readonly Uri ProductDownloadUri = new Uri( "http://www.vendor.example/www/products/tour-sound/performance-manager" );
        // The SDK build adds "+commit" (and test hosts "-suffix") to the product version; only the numbers are the version.
        public static readonly Version CurrentApplicationVersion = new Version( System.Text.RegularExpressions.Regex.Match( System.Windows.Forms.Application.ProductVersion, @"^\d+(\.\d+){1,3}" ).Value );

        // The appSettings key "SupportedVersionsUri" points the check elsewhere (a loopback server in tests and runs).
        private static readonly Uri SupportedVersionsUri = new Uri( System.Configuration.ConfigurationManager.AppSettings["SupportedVersionsUri"] ?? "ftp://ftp.vendor.example/ExceptionTracker/PMVersions.txt" );
        private static readonly NetworkCredential FtpCredentials = new NetworkCredential( "<ftp-user>", "<ftp-password>" );

        public static async Task<Version[]> GetValidVersionsAsync() {
            var wc = new WebClient() {
                Proxy = null,
                Credentials = FtpCredentials
            };

            var content = await wc.DownloadStringTaskAsync( SupportedVersionsUri );
            // Splitting on both CR and LF leaves empty entries between CRLF pairs, which the
            // filter drops along with blank lines; any other line that is not a version string
            // makes the Version constructor throw.
            return content
                .Split( new[] { '\n', '\r' } )
                .Where( s => !string.IsNullOrWhiteSpace( s ) )
                .Select( v => new Version( v ) )
                .ToArray();
        }

        public static async Task<bool> IsCurrentVersionSupported() {
            var validVersions = await GetValidVersionsAsync();
            // Version equality counts unset parts, so a listed "1.2" does not match "1.2.0".
            return validVersions.Contains( CurrentApplicationVersion );
        }

        public static async Task<Version> GetLatestVersionAsync() {
            var validVersions = await GetValidVersionsAsync();
            // Versions compare numerically per component, so 1.10 ranks above 1.9.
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
}
