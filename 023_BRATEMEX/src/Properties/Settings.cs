/*
 * Keeps options that persist between runs through ApplicationSettingsBase. Each property reads and
 * writes the base indexer under its own name, and the declared default applies until a value is
 * saved.
 */
using System.Configuration;

namespace BRATEMEX.Properties
{
    /// <summary>User options kept between runs (the Options dialog writes them).</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that reads and writes from several
        /// threads are serialized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The default string is converted to the property type, so this reads as the int 1 until
        /// another value is stored.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int nDefUnits { get => (int)this[nameof(nDefUnits)]; set => this[nameof(nDefUnits)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool bEQgroup { get => (bool)this[nameof(bEQgroup)]; set => this[nameof(bEQgroup)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool bSnapGrid { get => (bool)this[nameof(bSnapGrid)]; set => this[nameof(bSnapGrid)] = value; }

        /// <summary>
        /// Stored as a float, unlike the integer and boolean options around it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.5")]
        public float SnapSize { get => (float)this[nameof(SnapSize)]; set => this[nameof(SnapSize)] = value; }

        /// <summary>
        /// The key comes from nameof, so renaming a property changes its stored key, and values
        /// saved under the old name are no longer read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int nIsoMode { get => (int)this[nameof(nIsoMode)]; set => this[nameof(nIsoMode)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool bRaysSh { get => (bool)this[nameof(bRaysSh)]; set => this[nameof(bRaysSh)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool bShowErr { get => (bool)this[nameof(bShowErr)]; set => this[nameof(bShowErr)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool bUpdates { get => (bool)this[nameof(bUpdates)]; set => this[nameof(bUpdates)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool bUseParamEQ { get => (bool)this[nameof(bUseParamEQ)]; set => this[nameof(bUseParamEQ)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool bUseGroupMsgs { get => (bool)this[nameof(bUseGroupMsgs)]; set => this[nameof(bUseGroupMsgs)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool bAutoUpdate { get => (bool)this[nameof(bAutoUpdate)]; set => this[nameof(bAutoUpdate)] = value; }

        /// <summary>SQL Server (host,port) that keeps registrations and versions; loopback here.</summary>
        [UserScopedSetting, DefaultSettingValue("127.0.0.1,8080")]
        public string SqlServer { get => (string)this[nameof(SqlServer)]; set => this[nameof(SqlServer)] = value; }

        /// <summary>Account on the update FTP server that DownloadSetup signs in with.</summary>
        [ApplicationScopedSetting, DefaultSettingValue("software")]
        public string FtpUserName => (string)this[nameof(FtpUserName)];

        /// <summary>
        /// Application scope with only a getter: code cannot change it at run time, and Save does
        /// not write it.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("YOUR_FTP_PASSWORD")]
        public string FtpPassword => (string)this[nameof(FtpPassword)];
    }
}
