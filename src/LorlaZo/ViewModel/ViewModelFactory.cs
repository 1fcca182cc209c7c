/*
 * Hands out view models by resolving them from the Unity container passed in, so each one comes
 * with the dependencies registered there.
 */
using GalaSoft.MvvmLight;
using LorlaZo.Lib.Infrastructure;
using Unity;

namespace LorlaZo.ViewModel
{
    internal class ViewModelFactory : IViewModelFactory
    {
        private readonly IUnityContainer container;

        public ViewModelFactory(IUnityContainer container)
        {
            Ensure.Argument.IsNotNull(container, nameof(container));

            this.container = container;
        }

        public T Resolve<T>() where T : ViewModelBase
        {
            return container.Resolve<T>();
        }
    }
}
