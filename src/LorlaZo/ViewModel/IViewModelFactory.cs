using GalaSoft.MvvmLight;

namespace LorlaZo.ViewModel
{

    /// <summary>
    /// Abstraction over the Unity container for use in the ViewModel
    /// Use as a read only factory 
    /// </summary>
    public interface IViewModelFactory
    {

        /// <summary>
        /// The ViewModelBase constraint limits callers to view model types, keeping other container
        /// registrations out of reach.
        /// </summary>
        T Resolve<T>() where T : ViewModelBase;
    }
}
