// CefSharp stand-in (see README).
namespace CefSharp
{
    public enum CefMenuCommand
    {
        NotFound = -1
    }
}
