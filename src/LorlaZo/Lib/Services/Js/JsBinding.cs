/*
 * Implements the methods that page script calls through the CefSharp bridge and turns each call
 * into work for an injected service or a messenger message. Most methods pass their arguments
 * straight on. A few check them first: blank text or words are dropped, a sign-in URL must be
 * valid, and preload routes are built into a regex. BaseUrl is shared state: sign-in and sign-out
 * write it, and print routing and preload resolution read it. The object overrides carry
 * JavascriptIgnore so script does not see them.
 */
using CefSharp;
using LorlaZo.Lib.Helpers;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Messages;
using LorlaZo.Lib.UIServices;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace LorlaZo.Lib.Services.Js
{
    internal class JsBinding : IJsBinding
    {
        private readonly IJsBridgeService jsBridgeService;
        private readonly IExternalProcessService externalProcessService;
        private readonly IDownloadsService downloadsService;
        private readonly IPrintService printService;
        private readonly IWindowService windowService;
        private readonly IDispatcherService dispatcherService;
        private readonly IRegistryService registryService;
        private readonly INotificationsService notificationsService;
        private readonly ITaskBarOverlayService taskBarOverlayService;
        private readonly IPreloadCacheService preloadCacheService;
        private readonly ISettingsService settingsService;
        private readonly ITextHelpers textHelpers;
        private readonly IMessenger messenger;
        private readonly IAppConstants appConstants;
        /// <summary>
        /// Capability names reported to script by Features; adding an entry advertises a feature
        /// without changing the method.
        /// </summary>
        private readonly string[] features = new string[]
        {
            "custom-download-location"
        };

        public JsBinding(
            IJsBridgeService jsBridgeService,
            IExternalProcessService externalProcessService,
            IDownloadsService downloadsService,
            IPrintService printService,
            IWindowService windowService,
            IDispatcherService dispatcherService,
            IRegistryService registryService,
            INotificationsService notificationsService,
            ITaskBarOverlayService taskBarOverlayService,
            IPreloadCacheService preloadCacheService,
            ISettingsService settingsService,
            ITextHelpers textHelpers,
            IMessenger messenger,
            IAppConstants appConstants)
        {
            this.jsBridgeService = jsBridgeService;
            this.externalProcessService = externalProcessService;
            this.downloadsService = downloadsService;
            this.printService = printService;
            this.windowService = windowService;
            this.dispatcherService = dispatcherService;
            this.registryService = registryService;
            this.notificationsService = notificationsService;
            this.taskBarOverlayService = taskBarOverlayService;
            this.preloadCacheService = preloadCacheService;
            this.settingsService = settingsService;
            this.textHelpers = textHelpers;
            this.messenger = messenger;
            this.appConstants = appConstants;
        }

        public string Features()
        {
            // With the single entry present this returns "custom-download-location"; several
            // entries would come back comma-separated with no spaces.
            return string.Join(",", features);
        }

        public void CopyText(string textToCopy)
        {
            // Null, empty or whitespace-only text is ignored, so the clipboard keeps its previous
            // contents.
            if (string.IsNullOrWhiteSpace(textToCopy))
            {
                return;
            }

            // WPF clipboard access needs an STA thread, and bridge calls arrive on other threads,
            // so the write is marshalled to the main thread.
            dispatcherService.RunOnMainThread(() =>
            {
                Clipboard.SetDataObject(textToCopy);
            });
        }

        public void CopySelection()
        {
            // Copy, paste and misspelling replacement act on the browser view, so they are sent as
            // messages to whatever owns that view.
            messenger.Send(new CopySelectionMessage());
        }

        public void PasteText()
        {
            messenger.Send(new PasteTextMessage());
        }

        public void ReplaceMisspelling(string word)
        {
            messenger.Send(new ReplaceMisspellingMessage(word));
        }

        public void AddToDictionary(string word)
        {
            // Blank words never reach the dictionary.
            if (string.IsNullOrWhiteSpace(word))
            {
                return;
            }

            jsBridgeService.AddWordToDictionary(word);
        }

        public void OpenExternalUrl(string url)
        {
            // The checks run in order. Links under the base URL plus the print path are printed
            // offscreen, mailto links go to the bridge, and anything else is handed to the
            // operating system. If no base URL is stored, the prefix uses the fallback from
            // SettingsService.
            if (url.StartsWith(settingsService.BaseUrl + appConstants.PrintPath))
            {
                printService.PrintUrl(url);
                return;
            }
            else if (url.StartsWith("mailto:"))
            {
                jsBridgeService.OpenMailto(url);
                return;
            }

            externalProcessService.OpenUrl(url);
        }

        public void DownloadFile(string url, string name, bool promptForPath)
        {
            downloadsService.DownloadFile(url, name, promptForPath);
        }

        public void PreviewFile(string url, string name)
        {
            downloadsService.PreviewFile(url, name);
        }

        public void CancelDownload(string url)
        {
            downloadsService.CancelDownload(url);
        }

        public void OpenFile(string filename)
        {
            externalProcessService.OpenFile(filename);
        }

        public void Open(string url)
        {
            // The main window is activated after opening so the result comes to the front.
            jsBridgeService.Open(url);
            windowService.ActivateMainWindow();
        }

        public void UserSignedIn(string ssoBaseUrl)
        {
            // Only a value that passes IsValidUri replaces the base URL; an invalid one leaves the
            // current setting untouched.
            if (!textHelpers.IsValidUri(ssoBaseUrl))
            {
                return;
            }

            settingsService.BaseUrl = ssoBaseUrl;
        }

        public void UserSignedOut()
        {
            // Clearing the stored value makes BaseUrl read back as the app's default URL;
            // listeners are then told of the sign-out.
            settingsService.BaseUrl = null;
            messenger.Send(new UserSignedOutMessage());
        }

        public bool CheckDefaultEmailClient()
        {
            // Also returns true during the short cooldown after a registration attempt; see
            // RegistryService.CheckMailto.
            return registryService.CheckMailto();
        }

        public void RegisterDefaultEmailClient()
        {
            registryService.ResetDefault();
        }

        public string CurrentDownloadLocation()
        {
            return settingsService.DownloadsPath;
        }

        public void UpdateDownloadLocation()
        {
            // The folder dialog opens at the current download path; a cancelled or blank choice
            // leaves the setting as it was.
            var path = windowService.SelectDirectoryOnMain(settingsService.DownloadsPath, "Change Download Location");
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            settingsService.DownloadsPath = path;
        }

        public void ShowNotification(string title, string description, string link)
        {
            // Each trim is null-safe, so a null argument is passed on as null.
            title = title?.Trim();
            description = description?.Trim();
            link = link?.Trim();
            
            notificationsService.ShowNotification(title, description, link);
        }

        public void UpdateBadge(string badgeCount)
        {
            taskBarOverlayService.UpdateBadgeOverlay(badgeCount);
        }

        public void PreloadResource(string resource, string route)
        {
            // route may be empty but not null, while resource must have content.
            Ensure.Argument.IsNotNullOrWhiteSpace(resource, nameof(resource));
            Ensure.Argument.IsNotNull(route, nameof(route));

            // resource is resolved against the base URL, so a relative "assets/app.js" becomes an
            // absolute URI under it, while an absolute resource stands on its own. If it cannot be
            // resolved, nothing is preloaded.
            if (!Uri.TryCreate(new Uri(settingsService.BaseUrl), resource, out var resourceUri))
            {
                return;
            }

            // A route starting with "/" is made absolute by prefixing the base URL.
            if  (route.StartsWith("/"))
            {
                route = settingsService.BaseUrl + route;
            }
            // Slashes and question marks are escaped so they match literally. For example,
            // "/inbox?x" becomes the base URL with its slashes escaped, followed by "\/inbox\?x".
            // Other characters keep their regex meaning.
            route = route.Replace("/", "\\/").Replace("?", "\\?");

            Regex routeRegex;

            // A route that still fails to parse as a regex is skipped silently.
            try
            {
                routeRegex = new Regex(route);
            }
            catch
            {
                return;
            }

            // The preload runs on the thread pool and is not awaited, so the script call returns
            // at once.
            Task.Run(() =>
                preloadCacheService.AddAndPreloadResourceAsync(routeRegex, resourceUri)
            );
        }

        public void OpenDraft(string draftJson)
        {
            jsBridgeService.OpenDraft(draftJson);
        }

        public void OpenSearch(string query)
        {
            jsBridgeService.OpenSearch(query);
        }

        public void ComposerWillClose(string draftJson)
        {
            // Script reports that the composer is about to close, and the draft is passed on as
            // ComposerDidClose.
            jsBridgeService.ComposerDidClose(draftJson);
        }

        /// <summary>
        /// JavascriptIgnore keeps these inherited object members off the bound object that script
        /// sees.
        /// </summary>
        [JavascriptIgnore]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [JavascriptIgnore]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [JavascriptIgnore]
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
