/*
 * Loads a print URL in an offscreen browser and records when its frames finish loading, so an
 * owner can poll Done and dispose the item once it has been idle long enough.
 */
using CefSharp;
using CefSharp.OffScreen;
using LorlaZo.Lib.Infrastructure;
using System;

namespace LorlaZo.Lib.Services.Print
{
    public class PrintServiceItem : IDisposable
    {
        private readonly ChromiumWebBrowser browser;
        private DateTime frameLoadEndedDate;

        public PrintServiceItem(IBrowserFactory browserFactory, string printUrl)
        {
            Ensure.Argument.IsNotNull(browserFactory, nameof(browserFactory));
            Ensure.Argument.IsNotNullOrWhiteSpace(printUrl, nameof(printUrl));

            browser = browserFactory.MakeOffscreenBrowser();
            browser.Load(printUrl);

            // MaxValue keeps Done false until the first frame finishes, because now minus MaxValue
            // is negative.
            frameLoadEndedDate = DateTime.MaxValue;

            // The event fires for every frame, so the timestamp tracks the last frame to finish;
            // Done turns true 30 seconds after that.
            browser.FrameLoadEnd += (s, e) =>
            {
                frameLoadEndedDate = DateTime.UtcNow;
            };
        }

        public bool Done => (DateTime.UtcNow - frameLoadEndedDate) > TimeSpan.FromSeconds(30);

        public void Dispose()
        {
            browser.Dispose();
        }
    }
}
