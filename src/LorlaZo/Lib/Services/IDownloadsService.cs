/*
 * Contract for starting, previewing and cancelling downloads, each keyed by its source URL.
 */
namespace LorlaZo.Lib.Services
{
    public interface IDownloadsService
    {
        void DownloadFile(string url, string name, bool promptForPath);

        void PreviewFile(string url, string name);

        void CancelDownload(string url);
    }
}
