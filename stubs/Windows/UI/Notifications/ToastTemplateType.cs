// Windows Runtime stand-in (see README).
namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastImageAndText02 = 5
    }
}
