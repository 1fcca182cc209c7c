/*
 * Sets a red circular count badge as the overlay on the main window's taskbar button, working on
 * the UI thread. The badge is removed when the count is blank or "0".
 */
using LorlaZo.Lib.Infrastructure;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shell;

namespace LorlaZo.Lib.UIServices
{
    internal class TaskBarOverlayService : ITaskBarOverlayService
    {
        private readonly IDispatcherService dispatcherService;

        public TaskBarOverlayService(IDispatcherService dispatcherService)
        {
            Ensure.Argument.IsNotNull(dispatcherService, nameof(dispatcherService));

            this.dispatcherService = dispatcherService;
        }

        public void UpdateBadgeOverlay(string badgeCount)
        {
            dispatcherService.RunOnMainThread(() =>
            {
                var window = Application.Current.MainWindow;
                // TaskbarItemInfo starts as null, so it is created on first use and reused
                // afterwards.
                window.TaskbarItemInfo = window.TaskbarItemInfo ?? new TaskbarItemInfo();
                // Only blank text or exactly "0" clears the badge; "00" or "abc" still draw one.
                window.TaskbarItemInfo.Overlay = string.IsNullOrWhiteSpace(badgeCount) || badgeCount == "0" ? null : DrawBadge(badgeCount);
            });
        }

        private static ImageSource DrawBadge(string badgeCount)
        {
            var visual = new DrawingVisual();
            using (var context = visual.RenderOpen())
            {
                // A radius-10 circle centred at (10,10) fills the 20x20 bitmap. Text starts at
                // (3,3) without measuring, so only what fits in 20 pixels shows.
                context.DrawEllipse(Brushes.Red, null, new Point(10, 10), 10, 10);
                context.DrawText(new FormattedText(badgeCount, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 11, Brushes.White, 1.0), new Point(3, 3));
            }

            // At 96 DPI, 20 device-independent units equal 20 pixels.
            var bitmap = new RenderTargetBitmap(20, 20, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }
    }
}
