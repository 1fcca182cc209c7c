/*
 * DownloadsService sends this when a download is cancelled or fails.
 */
namespace LorlaZo.Lib.Messages
{
    public class DownloadDidFailMessage
    {
        public string Url { get; set; }

        public string Type { get; set; }
    }
}
