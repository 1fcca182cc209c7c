// CefSharp stand-in (see README).
using System;

namespace CefSharp
{
    public class FrameLoadEndEventArgs : EventArgs
    {
    }
}
