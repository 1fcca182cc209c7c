/*
 * Shows a native notification with the app id and image from AppConstants. The activation callback
 * opens the notification's link in the page through the JsBridgeService and then brings the main
 * window forward. The instance is registered per resolve, so each one is tied to the
 * JsBridgeService, and through it the browser, that its resolution supplied.
 */
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Services.Js;
using LorlaZo.Lib.UIServices;
using LorlaZo.Win8;

namespace LorlaZo.Lib.Services
{
    internal class NotificationsService : INotificationsService
    {
        private readonly INativeNotificationsService nativeNotificationsService;
        private readonly IJsBridgeService jsBridgeService;
        private readonly IWindowService windowService;
        private readonly IAppConstants appConstants;

        public NotificationsService(
            INativeNotificationsService nativeNotificationsService,
            IJsBridgeService jsBridgeService,
            IWindowService windowService,
            IAppConstants appConstants)
        {
            Ensure.Argument.IsNotNull(nativeNotificationsService, nameof(nativeNotificationsService));
            Ensure.Argument.IsNotNull(jsBridgeService, nameof(jsBridgeService));
            Ensure.Argument.IsNotNull(windowService, nameof(windowService));
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));

            this.nativeNotificationsService = nativeNotificationsService;
            this.jsBridgeService = jsBridgeService;
            this.windowService = windowService;
            this.appConstants = appConstants;
        }

        public void ShowNotification(string title, string description, string link)
        {
            // Title and description pass through unchanged; only the link is kept for the
            // callback.
            nativeNotificationsService.ShowNotification(appConstants.NotificationAppId, title, description, appConstants.NotificationImagePath, () =>
            {
                // The link is escaped into lorlazo.open('...'). If the browser is not initialized,
                // the link is dropped but the window is still activated.
                jsBridgeService.Open(link);
                // ActivateMainWindow moves to the UI thread itself, so this callback may run on
                // any thread.
                windowService.ActivateMainWindow();
            });
        }
    }
}
