// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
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
