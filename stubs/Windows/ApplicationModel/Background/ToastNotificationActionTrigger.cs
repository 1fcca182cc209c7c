// Windows Runtime stand-in (see README).
namespace Windows.ApplicationModel.Background
{
    public sealed class ToastNotificationActionTrigger
    {
    }
}
