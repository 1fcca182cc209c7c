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
        private const int Size = 20;

        private readonly IDispatcherService dispatcherService;

        public TaskBarOverlayService(IDispatcherService dispatcherService)
        {
            Ensure.Argument.IsNotNull(dispatcherService, nameof(dispatcherService));

            this.dispatcherService = dispatcherService;
        }

        public void UpdateBadgeOverlay(string badgeCount)
        {
            dispatcherService.RunOnMainThead(() =>
            {
                var window = Application.Current.MainWindow;
                window.TaskbarItemInfo = window.TaskbarItemInfo ?? new TaskbarItemInfo();
                window.TaskbarItemInfo.Overlay = string.IsNullOrWhiteSpace(badgeCount) || badgeCount == "0" ? null : DrawBadge(badgeCount);
            });
        }

        private static ImageSource DrawBadge(string badgeCount)
        {
            var visual = new DrawingVisual();
            using (var context = visual.RenderOpen())
            {
                var text = new FormattedText(badgeCount, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 11, Brushes.White, 1.0);
                context.DrawEllipse(Brushes.Red, null, new Point(Size / 2, Size / 2), Size / 2, Size / 2);
                context.DrawText(text, new Point((Size - text.Width) / 2, (Size - text.Height) / 2));
            }

            var bitmap = new RenderTargetBitmap(Size, Size, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }
    }
}
