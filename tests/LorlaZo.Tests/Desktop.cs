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

namespace LorlaZo.Tests
{
    // The app as its start joins it, the window aside: the container, the main view model and its page.
    internal class Desktop
    {
        public Desktop(params string[] args)
        {
            Settings.Default.BaseUrl = Settings.Default.DownloadsPath = Settings.Default.LastSavePath = string.Empty;
            Container = Bootstrapper.Build();
            Container.RegisterInstance<IWindowService>(Wpf);
            Container.RegisterInstance<IDispatcherService>(Wpf);
            Container.RegisterInstance<ITaskBarOverlayService>(Wpf);
            ViewModel = Container.Resolve<IViewModelFactory>().Resolve<BrowserViewModel>();
            Program.OpenLinks(ViewModel, args);
            Constants = Container.Resolve<IAppConstants>();
            Record = BrowserRecord.Of(ViewModel.Browser);
            Page = (IJsBinding)Record.BoundObjects[Constants.JsBindingName];
            WaitUntil(() => ViewModel.Browser.IsBrowserInitialized);
        }

        public WpfServices Wpf { get; } = new WpfServices();

        public IUnityContainer Container { get; }

        public BrowserViewModel ViewModel { get; }

        public IAppConstants Constants { get; }

        public BrowserRecord Record { get; }

        public IJsBinding Page { get; }

        public static void WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException();
                }

                Thread.Sleep(20);
            }
        }

        public void WaitForScript(string format, params object[] args)
        {
            var script = string.Format(format, args);
            WaitUntil(() => Record.Scripts.Contains(script));
        }
    }
}
