// CefSharp stand-in.
using System;

namespace CefSharp
{
    public class JavascriptIgnoreAttribute : Attribute
    {
    }
}
