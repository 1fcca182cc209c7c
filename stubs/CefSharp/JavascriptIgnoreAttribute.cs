// CefSharp stand-in (see README).
using System;

namespace CefSharp
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class JavascriptIgnoreAttribute : Attribute
    {
    }
}
