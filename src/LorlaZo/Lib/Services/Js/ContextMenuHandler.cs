/*
 * Replaces CefSharp's native context menu with one shown by the page. The native menu model is
 * emptied, and the click position, the paste flag, the selected text and the spelling data are
 * forwarded to the JsBridge. The other handler members return false or do nothing, leaving
 * CefSharp's defaults in place.
 */
using CefSharp;
using LorlaZo.Lib.Infrastructure;

namespace LorlaZo.Lib.Services.Js
{
    internal class ContextMenuHandler : IContextMenuHandler
    {
        private readonly IJsBridge jsBridge;

        public ContextMenuHandler(IJsBridge jsBridge)
        {
            Ensure.Argument.IsNotNull(jsBridge, nameof(jsBridge));

            this.jsBridge = jsBridge;
        }

        public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
        {
            // CEF shows no menu for an empty model, so clearing it suppresses the built-in menu.
            model.Clear();
            // Of the edit-state flags, only CanPaste is passed on.
            jsBridge.OpenContextMenu(
                parameters.XCoord,
                parameters.YCoord,
                parameters.EditStateFlags.HasFlag(ContextMenuEditState.CanPaste),
                parameters.SelectionText,
                parameters.DictionarySuggestions,
                parameters.MisspelledWord);
        }

        public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags) => false;

        public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
        {
        }

        public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback) => false;
    }
}
