// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
namespace CefSharp
{
    public enum CefMenuCommand
    {
        NotFound = -1
    }
}
