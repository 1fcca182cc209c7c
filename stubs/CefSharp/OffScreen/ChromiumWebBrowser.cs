// CefSharp stand-in: the offscreen browser is the WinForms one, never shown.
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
