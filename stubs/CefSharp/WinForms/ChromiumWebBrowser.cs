// CefSharp stand-in.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    /// <summary>
    /// No Chromium runs here: initialization and each Load only raise their events shortly after,
    /// and bound objects are just recorded.
    /// </summary>
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        public ChromiumWebBrowser(string address)
        {
            Address = address;
            BrowserRecord.Of(this).Later(() =>
            {
                IsBrowserInitialized = true;
                BrowserInitialized?.Invoke(this, EventArgs.Empty);
            });
        }

        public event EventHandler BrowserInitialized;

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address { get; private set; }

        public bool IsBrowserInitialized { get; private set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public void Load(string url)
        {
            Address = url;
            BrowserRecord.Of(this).Later(() => FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs()));
        }

        public void RegisterJsObject(string name, object objectToBind) => BrowserRecord.Of(this).BoundObjects[name] = objectToBind;
    }
}
