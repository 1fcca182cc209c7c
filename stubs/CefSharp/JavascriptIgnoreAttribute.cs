// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
using System;

namespace CefSharp
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class JavascriptIgnoreAttribute : Attribute
    {
    }
}
