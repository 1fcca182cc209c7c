// CefSharp stand-in (see README): the offscreen browser is the WinForms stand-in, never shown.
namespace CefSharp.OffScreen
{
    public class ChromiumWebBrowser : WinForms.ChromiumWebBrowser
    {
        public ChromiumWebBrowser(string address = "", BrowserSettings browserSettings = null, IRequestContext requestContext = null, bool automaticallyCreateBrowser = true)
            : base(address)
        {
        }
    }
}
