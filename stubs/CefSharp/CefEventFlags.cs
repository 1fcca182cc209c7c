// CefSharp stand-in.
namespace CefSharp
{
    public enum CefEventFlags
    {
    }
}
