// Stand-in for the Windows Runtime (not served here): its presence tells that toasts can be activated.
namespace Windows.ApplicationModel.Background
{
    public sealed class ToastNotificationActionTrigger
    {
    }
}
