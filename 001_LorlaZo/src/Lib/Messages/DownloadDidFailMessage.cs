namespace LorlaZo.Lib.Messages
{
    public class DownloadDidFailMessage
    {
        public DownloadDidFailMessage(string url, string type)
        {
            Url = url;
            Type = type;
        }

        public string Url { get; }

        public string Type { get; }
    }
}
