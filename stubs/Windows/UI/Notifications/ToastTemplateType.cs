// Stand-in for the Windows Runtime's toasts (not served here).
namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastImageAndText02 = 5
    }
}
