/*
 * DownloadsService sends this on success; Filename is the full local path.
 */
namespace LorlaZo.Lib.Messages
{
    public class DownloadDidCompleteMessage
    {
        public string Url { get; set; }

        public string Filename { get; set; }

        public string Type { get; set; }
    }
}
