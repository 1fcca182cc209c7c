// Windows Runtime stand-in.
namespace Windows.ApplicationModel.Background
{
    public sealed class ToastNotificationActionTrigger
    {
    }
}
