// CefSharp stand-in.
namespace CefSharp
{
    public class BrowserSettings
    {
    }
}
