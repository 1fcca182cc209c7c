/*
 * Supplies the application's fixed values. AppUrl and UpdateUrl are read from the config file's
 * appSettings, and the rest are paths, names and composite-format templates of JavaScript
 * statements that call the page's lorlazo object once filled by string.Format.
 */
using System;
using System.Configuration;
using System.IO;

namespace LorlaZo.Lib.Infrastructure
{
    internal class AppConstants : IAppConstants
    {
        public string AppUrl { get; } = ConfigurationManager.AppSettings["AppUrl"].TrimEnd('/');

        public string UpdateUrl { get; } = ConfigurationManager.AppSettings["UpdateUrl"];

        public string PrintPath => "/print";

        public string ParameterRegisterSchemes => "--register-schemes";

        /// <summary>
        /// The path is recomputed on each read from the user profile folder.
        /// </summary>
        public string DefaultDownloadsPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

        public string JsBindingName => "lorlazoDesktop";

        public string NotificationAppId => "com.squirrel.LorlaZo.LorlaZo";

        /// <summary>
        /// The path is resolved against the application's base directory, not the working
        /// directory.
        /// </summary>
        public string NotificationImagePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "notification.png");

        /// <summary>
        /// Placeholders {3} and {5} sit inside single quotes and need JavaScript escaping first.
        /// {0}, {1}, {2} and {4} are inserted as bare script.
        /// </summary>
        public string OpenContextMenuMethodName => "lorlazo.openContextMenu({0}, {1}, {2}, '{3}', {4}, '{5}');";

        public string DownloadDidFailMethodName => "lorlazo.downloadDidFail('{0}', '{1}');";

        public string DownloadDidProgressMethodName => "lorlazo.downloadDidProgress('{0}', {1}, '{2}');";

        public string DownloadDidCompleteMethodName => "lorlazo.downloadDidComplete('{0}', '{1}', '{2}');";

        public string OpenMailtoMethodName => "lorlazo.openMailto('{0}');";

        public string OpenMethodName => "lorlazo.open('{0}');";

        public string OpenDraftMethodName => "lorlazo.openDraft('{0}');";

        public string OpenSearchMethodName => "lorlazo.openSearch('{0}');";

        public string ComposerDidCloseMethodName => "lorlazo.composerDidClose('{0}');";
    }
}
