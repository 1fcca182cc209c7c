// Stand-in for CefSharp (not served here): it renders nothing and runs no script.
namespace CefSharp
{
    public interface IRequestContext
    {
    }
}
