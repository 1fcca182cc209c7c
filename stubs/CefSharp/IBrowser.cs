// CefSharp stand-in.
namespace CefSharp
{
    public interface IBrowser
    {
    }
}
