// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace CefSharp
{
    // Not in CefSharp: what each browser was asked, for a test or a try to read.
    public class BrowserRecord
    {
        public static readonly ConcurrentDictionary<IWebBrowser, BrowserRecord> All = new ConcurrentDictionary<IWebBrowser, BrowserRecord>();

        private Task pending = Task.FromResult(0);

        public static BrowserRecord Of(IWebBrowser browser) => All.GetOrAdd(browser, b => new BrowserRecord());

        public ConcurrentQueue<string> Scripts { get; } = new ConcurrentQueue<string>();

        public ConcurrentQueue<string> EditCommands { get; } = new ConcurrentQueue<string>();

        public ConcurrentQueue<string> Words { get; } = new ConcurrentQueue<string>();

        public ConcurrentDictionary<string, object> BoundObjects { get; } = new ConcurrentDictionary<string, object>();

        public string Html { get; set; }

        // Runs what a call causes shortly after that call has returned, in the order asked.
        public void Later(Action action)
        {
            lock (All)
            {
                pending = pending.ContinueWith(async t =>
                {
                    await Task.Delay(50);
                    action();
                }).Unwrap();
            }
        }
    }
}
