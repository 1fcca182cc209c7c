// CefSharp stand-in.
using System;

namespace CefSharp
{
    [Flags]
    public enum ContextMenuEditState
    {
        /// <summary>
        /// CefSharp defines more edit flags; this one has only CanPaste.
        /// </summary>
        CanPaste = 1 << 4
    }
}
