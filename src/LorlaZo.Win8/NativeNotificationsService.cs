/*
 * Shows a Windows toast notification with a title, description and local image, and runs a
 * callback when the user activates it. Nothing is shown if the runtime lacks the action-trigger
 * type or the template has no image source. Text is first stripped of characters XML cannot hold.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.UI.Notifications;

namespace LorlaZo.Win8
{
    public interface INativeNotificationsService
    {
        void ShowNotification(string appId, string title, string description, string imageFile, Action callback);
    }

    public class NativeNotificationsService : INativeNotificationsService
    {
        readonly string notificationApiType = "Windows.ApplicationModel.Background.ToastNotificationActionTrigger";

        public void ShowNotification(string appId, string title, string description, string imageFile, Action callback)
        {
            if (!ApiInformation.IsTypePresent(notificationApiType)) return;
            title = RemoveInvalidXmlCharacters(title);
            description = RemoveInvalidXmlCharacters(description);
            var template = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText02);
            var textNodesList = template.GetElementsByTagName("text");
            // The first text node gets the title and every later one the description.
            for (int i = 0; i < textNodesList.Length; i++)
            {
                textNodesList[i].AppendChild(template.CreateTextNode(i == 0 ? title : description));
            }
            var filePath = "file:///" + Path.GetFullPath(imageFile);
            var img = template.GetElementsByTagName("image").FirstOrDefault()?.Attributes.GetNamedItem("src");
            if (img == null) return;
            img.NodeValue = filePath;
            var notification = new ToastNotification(template);
            notification.Activated += (s, e) => callback?.Invoke();
            ToastNotificationManager.CreateToastNotifier(appId).Show(notification);
        }

        /// <summary>
        /// Keeps valid XML characters and both halves of a surrogate pair, which the per-character
        /// check rejects on its own; lone surrogates are dropped.
        /// </summary>
        string RemoveInvalidXmlCharacters(string src) => new string(src.Where((c, i) => XmlConvert.IsXmlChar(c) || char.IsSurrogatePair(src, i) || i > 0 && char.IsSurrogatePair(src, i - 1)).ToArray());
    }
}
