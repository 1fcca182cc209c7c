// CefSharp stand-in (see README).
namespace CefSharp
{
    public enum CefEventFlags
    {
        None = 0
    }
}
