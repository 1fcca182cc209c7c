// Windows Runtime stand-in; Shown is not in Windows.
using System.Collections.Concurrent;
using System;

namespace Windows.UI.Notifications
{
    public sealed class ToastNotifier
    {
        public static readonly ConcurrentQueue<Tuple<string, ToastNotification>> Shown = new ConcurrentQueue<Tuple<string, ToastNotification>>();

        private readonly string applicationId;

        internal ToastNotifier(string applicationId)
        {
            this.applicationId = applicationId;
        }

        /// <summary>
        /// Only queues the toast; Windows displays it.
        /// </summary>
        public void Show(ToastNotification notification) => Shown.Enqueue(Tuple.Create(applicationId, notification));
    }
}
