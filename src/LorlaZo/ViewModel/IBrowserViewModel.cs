/*
 * Defines a read-only contract reporting whether a browser view model is active.
 */
namespace LorlaZo.ViewModel
{
    public interface IBrowserViewModel
    {
        bool IsActive { get; }
    }
}
