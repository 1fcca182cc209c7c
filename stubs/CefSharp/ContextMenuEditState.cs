// CefSharp stand-in (see README).
using System;

namespace CefSharp
{
    [Flags]
    public enum ContextMenuEditState
    {
        None = 0,
        CanPaste = 1 << 4
    }
}
