// CefSharp stand-in; not in CefSharp: what each browser was asked.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace CefSharp
{
    public class BrowserRecord
    {
        public static readonly ConcurrentDictionary<IWebBrowser, BrowserRecord> All = new ConcurrentDictionary<IWebBrowser, BrowserRecord>();

        private Task pending = Task.FromResult(0);

        public ConcurrentQueue<string> Scripts { get; } = new ConcurrentQueue<string>();

        public ConcurrentQueue<string> EditCommands { get; } = new ConcurrentQueue<string>();

        public ConcurrentQueue<string> Words { get; } = new ConcurrentQueue<string>();

        public ConcurrentDictionary<string, object> BoundObjects { get; } = new ConcurrentDictionary<string, object>();

        public string Html { get; set; }

        public static BrowserRecord Of(IWebBrowser browser) => All.GetOrAdd(browser, b => new BrowserRecord());

        // Runs what a call causes shortly after that call has returned, in the order asked.
        public void Later(Action action)
        {
            lock (this)
            {
                pending = pending.ContinueWith(t => Task.Delay(50).ContinueWith(d => action())).Unwrap();
            }
        }
    }
}
