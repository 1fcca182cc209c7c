// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
using System;

namespace CefSharp.OffScreen
{
    public class ChromiumWebBrowser : IWebBrowser
    {
        public ChromiumWebBrowser(string address = "", BrowserSettings browserSettings = null, IRequestContext requestContext = null, bool automaticallyCreateBrowser = true)
        {
            Address = address;
            if (automaticallyCreateBrowser)
            {
                BrowserRecord.Of(this).Later(() =>
                {
                    IsBrowserInitialized = true;
                    BrowserInitialized?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        public event EventHandler BrowserInitialized;

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address { get; private set; }

        public bool IsBrowserInitialized { get; private set; }

        public bool IsDisposed { get; private set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public void Load(string url)
        {
            Address = url;
            BrowserRecord.Of(this).Later(() => FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(url)));
        }

        public void RegisterJsObject(string name, object objectToBind)
        {
            BrowserRecord.Of(this).BoundObjects[name] = objectToBind;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
