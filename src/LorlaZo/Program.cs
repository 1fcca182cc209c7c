/*
 * Entry point that builds the container. Started with the register-schemes flag, it registers the
 * schemes and exits. Otherwise it initializes updates, checks registration, shows the main window
 * until the application stops, then shuts down. Window services are registered only inside
 * ShowMainWindow after the Application exists, so anything that needs them must be resolved later.
 * Links on the command line are opened after a page load.
 */
using CefSharp;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Services;
using LorlaZo.Lib.UIServices;
using LorlaZo.Properties;
using LorlaZo.ViewModel;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Unity;

namespace LorlaZo
{
    internal static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var container = Bootstrapper.Build();
            // The flag must be its own exact argument, and this path never creates the WPF
            // Application.
            if (args.Contains(container.Resolve<IAppConstants>().ParameterRegisterSchemes))
            {
                container.Resolve<IRegistryService>().RegisterSchemes();
                return;
            }

            container.Resolve<IUpdateService>().Initialize();
            container.Resolve<IRegistryService>().CheckAndLaunchRegistration();
            // This returns only when application.Run ends.
            ShowMainWindow(container, args);
            Exit(container);
        }

        // A link on the command line (see RegisterSchemes) opens once the main page has loaded.
        public static void OpenLinks(BrowserViewModel viewModel, string[] links)
        {
            // Arguments that are not absolute URIs, such as other flags, are skipped.
            foreach (var link in links.Where(l => Uri.IsWellFormedUriString(l, UriKind.Absolute)))
            {
                // Declared first so the handler can unsubscribe itself, so each link acts only on
                // the first FrameLoadEnd of any frame.
                EventHandler<FrameLoadEndEventArgs> onLoaded = null;
                onLoaded = (s, e) =>
                {
                    viewModel.Browser.FrameLoadEnd -= onLoaded;
                    (link.StartsWith("mailto:") ? (Action<string>)viewModel.Binding.OpenExternalUrl : viewModel.Binding.Open)(link);
                };
                // Each link has its own handler, so three links cause three calls on the same
                // load.
                viewModel.Browser.FrameLoadEnd += onLoaded;
            }
        }

        public static void Exit(IUnityContainer container)
        {
            // Order: the browser factory is shut down, settings are saved, then the container is
            // disposed along with the disposable singletons it created.
            container.Resolve<IBrowserFactory>().Shutdown();
            Settings.Default.Save();
            container.Dispose();
        }

        // Kept apart so that no WPF type is loaded before the window is needed.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowMainWindow(IUnityContainer container, string[] args)
        {
            var application = new Application();
            // Registered after new Application(), because DispatcherService reads
            // Application.Current.
            container.RegisterSingleton<IDispatcherService, DispatcherService>();
            container.RegisterSingleton<IWindowService, WindowService>();
            container.RegisterSingleton<ITaskBarOverlayService, TaskBarOverlayService>();
            var viewModel = container.Resolve<IViewModelFactory>().Resolve<BrowserViewModel>();
            // Subscribes to FrameLoadEnd before application.Run shows the window.
            OpenLinks(viewModel, args);
            application.Run(new MainWindow(viewModel));
        }
    }
}
