// Stand-in for the Windows Runtime's toasts (not served here): keeps what was shown.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotifier
    {
        // Not in Windows: each toast shown, with the app id it was shown for.
        public static readonly ConcurrentQueue<KeyValuePair<string, ToastNotification>> Shown = new ConcurrentQueue<KeyValuePair<string, ToastNotification>>();

        private readonly string applicationId;

        internal ToastNotifier(string applicationId)
        {
            this.applicationId = applicationId;
        }

        public void Show(ToastNotification notification)
        {
            Shown.Enqueue(new KeyValuePair<string, ToastNotification>(applicationId, notification));
        }
    }
}
