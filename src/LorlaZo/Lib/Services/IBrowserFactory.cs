/*
 * Contract that makes CefSharp WinForms and offscreen browsers; Program.Exit calls Shutdown.
 */
using CefSharp.WinForms;

namespace LorlaZo.Lib.Services
{
    public interface IBrowserFactory
    {
        ChromiumWebBrowser MakeBrowser();

        CefSharp.OffScreen.ChromiumWebBrowser MakeOffscreenBrowser();

        void Shutdown();
    }
}
