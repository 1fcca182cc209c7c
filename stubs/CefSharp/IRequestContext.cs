// CefSharp stand-in (see README).
namespace CefSharp
{
    public interface IRequestContext
    {
    }
}
