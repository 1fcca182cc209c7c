// CefSharp stand-in.
using System;

namespace CefSharp
{
    /// <summary>
    /// A small subset of CefSharp's IWebBrowser members.
    /// </summary>
    public interface IWebBrowser : IDisposable
    {
        event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        string Address { get; }

        bool IsBrowserInitialized { get; }

        IContextMenuHandler MenuHandler { get; set; }

        void Load(string url);

        void RegisterJsObject(string name, object objectToBind);
    }
}
