// Windows Runtime stand-in.
namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastImageAndText02 = 5
    }
}
