/*
 * Contract for handing a URL or a file to the system.
 */
namespace LorlaZo.Lib.Services
{
    public interface IExternalProcessService
    {
        void OpenUrl(string url);

        void OpenFile(string filename);
    }
}
