/*
 * Downloads files to a folder the user chooses or to the default folder, or to a fresh temp folder
 * for previews. It reports progress, failure and completion through the messenger, with Type set
 * to "download" or "preview". Running WebClients are kept by source URL so CancelDownload can
 * reach them, and the completion handler removes and disposes each one. A preview opens with the
 * default program only after it completes successfully.
 */
using GalaSoft.MvvmLight.Messaging;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Messages;
using LorlaZo.Lib.UIServices;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;

namespace LorlaZo.Lib.Services
{
    internal class DownloadsService : IDownloadsService
    {
        private readonly ISettingsService settingsService;
        private readonly IWindowService windowService;
        private readonly IExternalProcessService externalProcessService;
        private readonly IMessenger messenger;
        /// <summary>
        /// Holds one entry per running download, keyed by source URL.
        /// </summary>
        private readonly ConcurrentDictionary<string, WebClient> downloads = new ConcurrentDictionary<string, WebClient>();

        public DownloadsService(ISettingsService settingsService, IWindowService windowService, IExternalProcessService externalProcessService, IMessenger messenger)
        {
            Ensure.Argument.IsNotNull(settingsService, nameof(settingsService));
            Ensure.Argument.IsNotNull(windowService, nameof(windowService));
            Ensure.Argument.IsNotNull(externalProcessService, nameof(externalProcessService));
            Ensure.Argument.IsNotNull(messenger, nameof(messenger));

            this.settingsService = settingsService;
            this.windowService = windowService;
            this.externalProcessService = externalProcessService;
            this.messenger = messenger;
        }

        public void DownloadFile(string url, string name, bool promptForPath)
        {
            // When prompting, a save dialog opens on the UI thread in the last save folder.
            // Otherwise the file goes into DownloadsPath, so "D:\dl" and "a.pdf" give
            // "D:\dl\a.pdf".
            var path = promptForPath ? windowService.SelectSaveFileOnMain(settingsService.LastSavePath, name) : Path.Combine(settingsService.DownloadsPath, name);
            // A cancelled dialog returns null, and nothing is downloaded.
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            if (promptForPath)
            {
                // Only a prompted save updates the remembered folder.
                settingsService.LastSavePath = Path.GetDirectoryName(path);
            }

            Download(url, path, "download", null);
        }

        public void PreviewFile(string url, string name)
        {
            // The random subfolder keeps previews with the same name apart while the file keeps
            // its original name.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name);
            Download(url, path, "preview", () => externalProcessService.OpenFile(path));
        }

        public void CancelDownload(string url)
        {
            // Unknown or finished URLs are ignored. A cancel reaches the completion handler with
            // Cancelled set.
            if (downloads.TryGetValue(url, out var client))
            {
                client.CancelAsync();
            }
        }

        private void Download(string url, string path, string type, Action onCompleted)
        {
            // Creates any missing folders, including the random temp folder for previews.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A second download of the same URL replaces the entry, so cancel reaches the newest
            // client.
            var client = downloads[url] = new WebClient();
            client.DownloadProgressChanged += (s, e) => messenger.Send(new DownloadDidProgressMessage { Url = url, PercentProgress = e.ProgressPercentage, Type = type });
            client.DownloadFileCompleted += (s, e) =>
            {
                downloads.TryRemove(url, out _);
                client.Dispose();
                // A cancelled or failed download deletes what was written, sends a failure message
                // and skips onCompleted.
                if (e.Cancelled || e.Error != null)
                {
                    File.Delete(path);
                    messenger.Send(new DownloadDidFailMessage { Url = url, Type = type });
                    return;
                }

                messenger.Send(new DownloadDidCompleteMessage { Url = url, Filename = path, Type = type });
                onCompleted?.Invoke();
            };
            // new Uri throws for a relative or malformed url.
            client.DownloadFileAsync(new Uri(url), path);
        }
    }
}
