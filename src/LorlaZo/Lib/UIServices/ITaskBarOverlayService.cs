/*
 * Contract for setting or clearing the taskbar badge from a count string.
 */
namespace LorlaZo.Lib.UIServices
{
    public interface ITaskBarOverlayService
    {
        void UpdateBadgeOverlay(string badgeCount);
    }
}
