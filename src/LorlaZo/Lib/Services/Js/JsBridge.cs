/*
 * Connects the native side to scripts running in the embedded page. Messenger messages arrive
 * through handlers registered in the constructor. Download progress, failure and completion
 * messages are turned into script calls whose text comes from format templates in the app
 * constants. Copy, paste and spelling-replacement messages act on the browser directly. Every path
 * first checks that the browser is initialized, and scripts are started without waiting for their
 * results.
 */
namespace LorlaZo.Lib.Services.Js
{
    using System.Collections.Generic;

    using CefSharp;

    using LorlaZo.Lib.Helpers;
    using LorlaZo.Lib.Infrastructure;
    using static LorlaZo.Lib.Infrastructure.Ensure;
    using LorlaZo.Lib.Messages;
    using LorlaZo.ViewModel;

    using GalaSoft.MvvmLight.Messaging;

    internal class JsBridge : IJsBridge
    {
        private readonly ITextHelpers textHelpers;

        private readonly IJsonService jsonService;

        private readonly IAppConstants appConstants;

        private readonly IWebBrowser browser;

        private readonly IBrowserViewModel viewModel;

        /// <summary>
        /// All six dependencies are validated, but the messenger is not stored; it is only used to
        /// register the six handlers, with this instance as recipient. Because each bridge
        /// registers itself, one broadcast message reaches every bridge.
        /// </summary>
        public JsBridge(ITextHelpers textHelpers, IJsonService jsonService, IAppConstants appConstants, IMessenger messenger, IWebBrowser browser, IBrowserViewModel viewModel)
        {
            Argument.IsNotNull(textHelpers, nameof(textHelpers));
            Argument.IsNotNull(jsonService, nameof(jsonService));
            Argument.IsNotNull(appConstants, nameof(appConstants));
            Argument.IsNotNull(messenger, nameof(messenger));
            Argument.IsNotNull(browser, nameof(browser));
            Argument.IsNotNull(viewModel, nameof(viewModel));

            this.textHelpers = textHelpers;
            this.jsonService = jsonService;
            this.appConstants = appConstants;
            this.browser = browser;
            this.viewModel = viewModel;

            messenger.Register<ReplaceMisspellingMessage>(
                this, 
                this.OnReplaceMisspelling);

            messenger.Register<CopySelectionMessage>(
               this,
               this.OnCopySelection);

            messenger.Register<PasteTextMessage>(
                this,
                this.OnPasteText);

            messenger.Register<DownloadDidProgressMessage>(
               this,
               this.OnDownloadDidProgress);

            messenger.Register<DownloadDidFailMessage>(
               this,
               this.OnDownloadDidFail);

            messenger.Register<DownloadDidCompleteMessage>(
               this,
               this.OnDownloadDidComplete);
        }

        public void OpenContextMenu(
            int posX, 
            int posY, 
            bool canPaste, 
            string selectionText, 
            IEnumerable<string> dictionarySuggestions, 
            string misspelledWord)
        {
            // A call made before the browser is initialized is dropped, not queued, so that
            // context-menu request is lost.
            if (!this.browser.IsBrowserInitialized)
            {
                return;
            }

            // Template placeholders are filled in this order: {0} x, {1} y, {2} canPaste, {3}
            // escaped selection, {4} suggestions serialized as JSON, {5} escaped misspelled word.
            // The bool is lowercased because bool.ToString gives "True", while script needs
            // "true". Any literal brace in the template must be doubled, or string.Format throws a
            // FormatException.
            var javascript = string.Format(
                this.appConstants.OpenContextMenuMethodName,
                posX,
                posY,
                canPaste.ToString().ToLowerInvariant(),
                this.textHelpers.JsEscape(selectionText),
                this.jsonService.Serialize(dictionarySuggestions),
                this.textHelpers.JsEscape(misspelledWord));

            // The returned task is not awaited, so script errors and results are never seen here.
            this.browser.EvaluateScriptAsync(javascript);
        }

        public void DownloadDidFail(string url, string type)
        {
            if (!this.browser.IsBrowserInitialized)
            {
                return;
            }

            // The template receives {0} as the escaped URL and {1} as the escaped type.
            var javascript = string.Format(
                this.appConstants.DownloadDidFailMethodName,
                this.textHelpers.JsEscape(url),
                this.textHelpers.JsEscape(type));

            this.browser.EvaluateScriptAsync(javascript);
        }

        public void DownloadDidProgress(string url, int percentProgress, string type)
        {
            if (!this.browser.IsBrowserInitialized)
            {
                return;
            }

            // The progress value is inserted as a bare integer, so 42 becomes 42 in the script,
            // not a quoted string. The URL and type are escaped.
            var javascript = string.Format(
                this.appConstants.DownloadDidProgressMethodName,
                this.textHelpers.JsEscape(url),
                percentProgress,
                this.textHelpers.JsEscape(type));

            this.browser.EvaluateScriptAsync(javascript);
        }

        public void DownloadDidComplete(string url, string filename, string type)
        {
            if (!this.browser.IsBrowserInitialized)
            {
                return;
            }

            // Placeholders are {0} URL, {1} filename and {2} type, each escaped for script.
            var javascript = string.Format(
                this.appConstants.DownloadDidCompleteMethodName,
                this.textHelpers.JsEscape(url),
                this.textHelpers.JsEscape(filename),
                this.textHelpers.JsEscape(type));

            this.browser.EvaluateScriptAsync(javascript);
        }

        private void OnReplaceMisspelling(ReplaceMisspellingMessage message)
        {
            // Besides initialization, the view model must be active. Because every bridge receives
            // the broadcast, only the one whose view model is active applies the replacement.
            if (!this.browser.IsBrowserInitialized || !this.viewModel.IsActive)
            {
                return;
            }

            this.browser.ReplaceMisspelling(message.NewSpelling);
        }

        /// <summary>
        /// This uses the same active-view check as the spelling handler, so only one browser copies
        /// its selection.
        /// </summary>
        private void OnCopySelection(CopySelectionMessage message)
        {
            if (!this.browser.IsBrowserInitialized || !this.viewModel.IsActive)
            {
                return;
            }

            this.browser.Copy();
        }

        /// <summary>
        /// Paste uses the same guard, so text goes only into the active browser.
        /// </summary>
        private void OnPasteText(PasteTextMessage message)
        {
            if (!this.browser.IsBrowserInitialized || !this.viewModel.IsActive)
            {
                return;
            }

            this.browser.Paste();
        }

        /// <summary>
        /// The download handlers have no active-view check, so every bridge forwards the event to
        /// its own page. The public methods still apply the initialization check.
        /// </summary>
        private void OnDownloadDidProgress(DownloadDidProgressMessage message)
        {
            this.DownloadDidProgress(message.Url, message.PercentProgress, message.Type);
        }

        private void OnDownloadDidFail(DownloadDidFailMessage message)
        {
            this.DownloadDidFail(message.Url, message.Type);
        }

        private void OnDownloadDidComplete(DownloadDidCompleteMessage message)
        {
            this.DownloadDidComplete(message.Url, message.Filename, message.Type);
        }
    }
}
