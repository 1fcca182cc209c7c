namespace LorlaZo.Lib.Messages
{
    public class DownloadDidCompleteMessage
    {
        public DownloadDidCompleteMessage(string url, string filename, string type)
        {
            Url = url;
            Filename = filename;
            Type = type;
        }

        public string Url { get; }

        public string Filename { get; }

        public string Type { get; }
    }
}
