// CefSharp stand-in.
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// Calls here are only recorded; CefSharp sends them to the page, and its script task yields a
    /// JavascriptResponse.
    /// </summary>
    public static class WebBrowserExtensions
    {
        public static Task EvaluateScriptAsync(this IWebBrowser browser, string script)
        {
            BrowserRecord.Of(browser).Scripts.Enqueue(script);
            return Task.FromResult(0);
        }

        public static void Copy(this IWebBrowser browser) => BrowserRecord.Of(browser).EditCommands.Enqueue("Copy");

        public static void Paste(this IWebBrowser browser) => BrowserRecord.Of(browser).EditCommands.Enqueue("Paste");

        public static void ReplaceMisspelling(this IWebBrowser browser, string word) => BrowserRecord.Of(browser).EditCommands.Enqueue("Replace " + word);

        public static void AddWordToDictionary(this IWebBrowser browser, string word) => BrowserRecord.Of(browser).Words.Enqueue(word);

        public static void LoadHtml(this IWebBrowser browser, string html, string url)
        {
            BrowserRecord.Of(browser).Html = html;
            browser.Load(url);
        }
    }
}
