/*
 * Contract for registry work; Program calls RegisterSchemes or CheckAndLaunchRegistration.
 */
namespace LorlaZo.Lib.Services
{
    public interface IRegistryService
    {
        void CheckAndLaunchRegistration();

        void RegisterSchemes();

        bool CheckMailto();

        void ResetDefault();
    }
}
