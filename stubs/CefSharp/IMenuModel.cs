// CefSharp stand-in.
namespace CefSharp
{
    public interface IMenuModel
    {
        bool Clear();
    }
}
