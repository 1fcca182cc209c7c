/*
 * Builds the Unity container that supplies every shared service. It registers the process-wide
 * default messenger, one shared instance of each long-lived service, and per-browser types that
 * get a fresh instance on each resolve. Services that need IWindowService are resolved lazily, so
 * they can be used only after Program has registered the window services.
 */
using GalaSoft.MvvmLight.Messaging;
using LorlaZo.Lib.Helpers;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Services;
using LorlaZo.Lib.Services.Js;
using LorlaZo.ViewModel;
using LorlaZo.Win8;
using Unity;
using Unity.Lifetime;

namespace LorlaZo
{
    // Holds no WPF type, so it runs under Mono; Program adds the window's services.
    internal static class Bootstrapper
    {
        public static IUnityContainer Build()
        {
            var container = new UnityContainer();
            // The container hands out Messenger.Default, the same instance ViewModelBase uses
            // unless told otherwise.
            container.RegisterInstance<IMessenger>(Messenger.Default);
            container.RegisterSingleton<IAppConstants, AppConstants>();
            container.RegisterSingleton<ITextHelpers, TextHelpers>();
            container.RegisterSingleton<IJsonService, JsonService>();
            container.RegisterSingleton<ISettingsService, SettingsService>();
            container.RegisterSingleton<IRegistryService, RegistryService>();
            container.RegisterSingleton<IUpdateService, UpdateService>();
            container.RegisterSingleton<IBrowserFactory, BrowserFactory>();
            container.RegisterSingleton<IPrintService, PrintService>();
            container.RegisterSingleton<IExternalProcessService, ExternalProcessService>();
            // DownloadsService needs IWindowService, which exists only after
            // Program.ShowMainWindow registers it.
            container.RegisterSingleton<IDownloadsService, DownloadsService>();
            container.RegisterSingleton<IPreloadCacheService, PreloadCacheService>();
            container.RegisterSingleton<INativeNotificationsService, NativeNotificationsService>();
            container.RegisterSingleton<IJsBindingFactory, JsBindingFactory>();
            container.RegisterSingleton<IViewModelFactory, ViewModelFactory>();

            // One per browser: resolved with the browser by JsBindingFactory and BrowserViewModel.
            container.RegisterType<IJsBinding, JsBinding>();
            container.RegisterType<IJsBridge, JsBridge>();
            // PerResolve gives one JsBridgeService to all objects built within a single Resolve
            // call; the next Resolve creates a new one.
            container.RegisterType<IJsBridgeService, JsBridgeService>(new PerResolveLifetimeManager());
            container.RegisterType<INotificationsService, NotificationsService>();
            return container;
        }
    }
}
