// CefSharp stand-in.
namespace CefSharp
{
    public interface IRequestContext
    {
    }
}
