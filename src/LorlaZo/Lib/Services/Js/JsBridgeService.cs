/*
 * Calls page-side lorlazo functions in one browser. It fills an AppConstants template with the
 * JavaScript-escaped argument and evaluates the resulting script. Dictionary words go straight to
 * CefSharp instead, and nothing is evaluated until the browser is initialized.
 */
using CefSharp;
using LorlaZo.Lib.Helpers;
using LorlaZo.Lib.Infrastructure;

namespace LorlaZo.Lib.Services.Js
{
    internal class JsBridgeService : IJsBridgeService
    {
        private readonly ITextHelpers textHelpers;
        private readonly IAppConstants appConstants;
        private readonly IWebBrowser browser;

        public JsBridgeService(ITextHelpers textHelpers, IAppConstants appConstants, IWebBrowser browser)
        {
            Ensure.Argument.IsNotNull(textHelpers, nameof(textHelpers));
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));
            Ensure.Argument.IsNotNull(browser, nameof(browser));

            this.textHelpers = textHelpers;
            this.appConstants = appConstants;
            this.browser = browser;
        }

        /// <summary>
        /// This uses CEF's spelling dictionary directly; no script runs.
        /// </summary>
        public void AddWordToDictionary(string word) => browser.AddWordToDictionary(word);

        public void OpenMailto(string url) => Run(appConstants.OpenMailtoMethodName, url);

        public void Open(string url) => Run(appConstants.OpenMethodName, url);

        public void OpenDraft(string draftJson) => Run(appConstants.OpenDraftMethodName, draftJson);

        public void OpenSearch(string query) => Run(appConstants.OpenSearchMethodName, query);

        public void ComposerDidClose(string draftJson) => Run(appConstants.ComposerDidCloseMethodName, draftJson);

        private void Run(string format, string argument)
        {
            // Calls made before initialization are dropped, not queued.
            if (browser.IsBrowserInitialized)
            {
                // Escaping keeps the argument inside its single quotes, so it's becomes it\'s,
                // giving lorlazo.openDraft('it\'s');. The returned task is not awaited.
                browser.EvaluateScriptAsync(string.Format(format, textHelpers.JsEscape(argument)));
            }
        }
    }
}
