/*
 * Contract for the three read-write string settings used by downloads and the browser.
 */
namespace LorlaZo.Lib.Services
{
    public interface ISettingsService
    {
        string DownloadsPath { get; set; }

        string LastSavePath { get; set; }

        string BaseUrl { get; set; }
    }
}
