/*
 * DownloadsService sends this on each WebClient progress event, giving the percentage.
 */
namespace LorlaZo.Lib.Messages
{
    public class DownloadDidProgressMessage
    {
        public string Url { get; set; }

        public int PercentProgress { get; set; }

        public string Type { get; set; }
    }
}
