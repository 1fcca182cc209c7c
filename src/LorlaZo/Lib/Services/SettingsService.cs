/*
 * Reads and writes user settings and falls back to a default when the stored value is blank.
 * LastSavePath falls back to DownloadsPath, which falls back to the default downloads path, and
 * BaseUrl falls back to the app URL. Storing null or whitespace therefore brings the fallback back
 * on the next read. Setters write straight to the settings object.
 */
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Properties;

namespace LorlaZo.Lib.Services
{
    internal class SettingsService : ISettingsService
    {
        private readonly IAppConstants appConstants;

        public SettingsService(IAppConstants appConstants)
        {
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));

            this.appConstants = appConstants;
        }

        public string DownloadsPath
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Settings.Default.DownloadsPath)
                    ? Settings.Default.DownloadsPath
                    : appConstants.DefaultDownloadsPath;
            }
            set
            {
                Settings.Default.DownloadsPath = value;
            }
        }

        public string LastSavePath
        {
            get
            {
                // Because the fallback goes through DownloadsPath, an unset save path follows the
                // current download location.
                return !string.IsNullOrWhiteSpace(Settings.Default.LastSavePath)
                    ? Settings.Default.LastSavePath
                    : DownloadsPath;
            }
            set
            {
                Settings.Default.LastSavePath = value;
            }
        }

        public string BaseUrl
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Settings.Default.BaseUrl)
                    ? Settings.Default.BaseUrl
                    : appConstants.AppUrl;
            }
            set
            {
                Settings.Default.BaseUrl = value;
            }
        }
    }
}
