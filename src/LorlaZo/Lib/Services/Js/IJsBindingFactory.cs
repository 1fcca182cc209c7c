/*
 * Contract for making the script-facing binding for one browser.
 */
using CefSharp;

namespace LorlaZo.Lib.Services.Js
{
    public interface IJsBindingFactory
    {
        IJsBinding Make(IWebBrowser browser);
    }
}
