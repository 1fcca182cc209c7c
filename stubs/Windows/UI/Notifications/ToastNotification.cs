// Windows Runtime stand-in.
using Windows.Data.Xml.Dom;
using Windows.Foundation;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        public event TypedEventHandler<ToastNotification, object> Activated;

        public XmlDocument Content { get; }

        // Not in Windows: the user's click.
        public void Activate() => Activated?.Invoke(this, null);
    }
}
