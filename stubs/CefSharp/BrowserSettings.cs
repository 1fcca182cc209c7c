// CefSharp stand-in (see README).
namespace CefSharp
{
    public class BrowserSettings
    {
    }
}
