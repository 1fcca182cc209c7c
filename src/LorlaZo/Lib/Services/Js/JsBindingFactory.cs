/*
 * Builds a script binding for a given browser through the Unity container. Make passes the browser
 * as a DependencyOverride, so any dependency in the resolved graph that asks for IWebBrowser gets
 * that browser instead of a registered one.
 */
using CefSharp;
using LorlaZo.Lib.Infrastructure;
using Unity;
using Unity.Resolution;

namespace LorlaZo.Lib.Services.Js
{
    internal class JsBindingFactory : IJsBindingFactory
    {
        private readonly IUnityContainer container;

        public JsBindingFactory(IUnityContainer container)
        {
            Ensure.Argument.IsNotNull(container, nameof(container));

            this.container = container;
        }

        public IJsBinding Make(IWebBrowser browser)
        {
            return container.Resolve<IJsBinding>(new DependencyOverride<IWebBrowser>(browser));
        }
    }
}
