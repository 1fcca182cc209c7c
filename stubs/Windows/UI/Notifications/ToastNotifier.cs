// Windows Runtime stand-in; Shown is not in Windows.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotifier
    {
        public static readonly ConcurrentQueue<KeyValuePair<string, ToastNotification>> Shown = new ConcurrentQueue<KeyValuePair<string, ToastNotification>>();

        private readonly string applicationId;

        internal ToastNotifier(string applicationId)
        {
            this.applicationId = applicationId;
        }

        public void Show(ToastNotification notification) => Shown.Enqueue(new KeyValuePair<string, ToastNotification>(applicationId, notification));
    }
}
