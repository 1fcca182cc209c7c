/*
 * Builds and owns one Chromium browser. It creates the browser, exposes a JavaScript binding to
 * the page, resolves a JsBridge tied to this browser and view model, routes the context menu to
 * that bridge and loads the saved base URL. It reloads that URL on each UserSignedOutMessage, and
 * the window feeds IsActive.
 */
using CefSharp;
using CefSharp.WinForms;
using GalaSoft.MvvmLight;
using LorlaZo.Lib.Infrastructure;
using LorlaZo.Lib.Messages;
using LorlaZo.Lib.Services;
using LorlaZo.Lib.Services.Js;
using Unity;
using Unity.Resolution;

namespace LorlaZo.ViewModel
{
    public class BrowserViewModel : ViewModelBase, IBrowserViewModel
    {
        private readonly ISettingsService settingsService;
        // Held for the browser's life: the messenger keeps its handlers only weakly.
        private readonly IJsBridge jsBridge;
        private bool isActive;

        public BrowserViewModel(
            IBrowserFactory browserFactory,
            IJsBindingFactory jsBindingFactory,
            ISettingsService settingsService,
            IAppConstants appConstants,
            IUnityContainer container)
        {
            Ensure.Argument.IsNotNull(browserFactory, nameof(browserFactory));
            Ensure.Argument.IsNotNull(jsBindingFactory, nameof(jsBindingFactory));
            Ensure.Argument.IsNotNull(settingsService, nameof(settingsService));
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));
            Ensure.Argument.IsNotNull(container, nameof(container));

            this.settingsService = settingsService;
            Browser = browserFactory.MakeBrowser();
            Binding = jsBindingFactory.Make(Browser);
            // Registered before Load, so the page sees Binding as a global under JsBindingName.
            Browser.RegisterJsObject(appConstants.JsBindingName, Binding);
            // IWebBrowser and IBrowserViewModel are not registered in the container. The overrides
            // supply this browser and this view model to any type in this resolution that asks for
            // them, such as JsBridgeService.
            jsBridge = container.Resolve<IJsBridge>(
                new DependencyOverride<IWebBrowser>(Browser),
                new DependencyOverride<IBrowserViewModel>(this));
            Browser.MenuHandler = new ContextMenuHandler(jsBridge);
            Browser.Load(settingsService.BaseUrl);
            // Receives messages through MessengerInstance, which is Messenger.Default unless set,
            // the same instance the container hands out.
            MessengerInstance.Register<UserSignedOutMessage>(this, OnUserSignedOut);
        }

        public ChromiumWebBrowser Browser { get; }

        public IJsBinding Binding { get; }

        public bool IsActive
        {
            get { return isActive; }
            // Set raises PropertyChanged only when the value actually changes.
            set { Set(ref isActive, value); }
        }

        private void OnUserSignedOut(UserSignedOutMessage message)
        {
            Browser.Load(settingsService.BaseUrl);
        }
    }
}
