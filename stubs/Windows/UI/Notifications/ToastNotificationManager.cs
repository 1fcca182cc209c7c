// Windows Runtime stand-in.
using Windows.Data.Xml.Dom;

namespace Windows.UI.Notifications
{
    public static class ToastNotificationManager
    {
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            var template = new XmlDocument();
            // Every type gets this one layout; Windows varies it by template.
            template.LoadXml($"<toast><visual><binding template='{type}'><image id='1' src=''/><text id='1'/><text id='2'/></binding></visual></toast>");
            return template;
        }

        public static ToastNotifier CreateToastNotifier(string applicationId) => new ToastNotifier(applicationId);
    }
}
