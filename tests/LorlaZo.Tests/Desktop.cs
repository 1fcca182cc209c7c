/*
 * Starts one app instance for a test with cleared settings and the scripted WpfServices, opens any
 * links given, and waits until the browser reports itself initialized. Tests read what the page
 * was sent from Record and call into the app through Page.
 */
using CefSharp;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Services.Js;
using LorlaZo.Lib.UIServices;
using LorlaZo.Properties;
using LorlaZo.ViewModel;
using System;
using System.Linq;
using System.Threading;
using Unity;
using Xunit;

namespace LorlaZo.Tests
{
    internal class Desktop
    {
        public Desktop(params string[] args)
        {
            Settings.Default.BaseUrl = Settings.Default.DownloadsPath = Settings.Default.LastSavePath = string.Empty;
            Container = Bootstrapper.Build();
            // Registered after Build, so these three replace the container's own window,
            // dispatcher and overlay services.
            Container.RegisterInstance<IWindowService>(Wpf).RegisterInstance<IDispatcherService>(Wpf).RegisterInstance<ITaskBarOverlayService>(Wpf);
            ViewModel = Container.Resolve<IViewModelFactory>().Resolve<BrowserViewModel>();
            Program.OpenLinks(ViewModel, args);
            Constants = Container.Resolve<IAppConstants>();
            Record = BrowserRecord.Of(ViewModel.Browser);
            // The object the app bound for the page under the configured name; tests call it as
            // the page's script would.
            Page = (IJsBinding)Record.BoundObjects[Constants.JsBindingName];
            WaitUntil(() => ViewModel.Browser.IsBrowserInitialized);

            // Set by WinForms; the page calls in on the browser's threads, which have none.
            SynchronizationContext.SetSynchronizationContext(null);
        }

        public WpfServices Wpf { get; } = new WpfServices();

        public IUnityContainer Container { get; }

        public BrowserViewModel ViewModel { get; }

        public IAppConstants Constants { get; }

        public BrowserRecord Record { get; }

        public IJsBinding Page { get; }

        public static void WaitUntil(Func<bool> condition)
        {
            // Polls every 20 ms and fails the test once 20 seconds pass without the condition
            // holding.
            for (var deadline = DateTime.UtcNow.AddSeconds(20); !condition(); Thread.Sleep(20))
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out");
            }
        }

        public void WaitForScript(string format, params object[] args) => WaitUntil(() => Record.Scripts.Contains(string.Format(format, args)));
    }
}
