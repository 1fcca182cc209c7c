/*
 * Per-user settings persisted by ApplicationSettingsBase. Default is one synchronized, thread-safe
 * wrapper, and all three strings default to empty. Values reach disk only through Save, which
 * Program.Exit calls.
 */
using System.Configuration;

namespace LorlaZo.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string DownloadsPath
        {
            // The indexer key must match the property name, which nameof keeps in step.
            get { return (string)this[nameof(DownloadsPath)]; }
            set { this[nameof(DownloadsPath)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastSavePath
        {
            get { return (string)this[nameof(LastSavePath)]; }
            set { this[nameof(LastSavePath)] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string BaseUrl
        {
            get { return (string)this[nameof(BaseUrl)]; }
            set { this[nameof(BaseUrl)] = value; }
        }
    }
}
