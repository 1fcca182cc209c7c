namespace LorlaZo.Lib.Messages
{
    public class DownloadDidProgressMessage
    {
        public DownloadDidProgressMessage(string url, int percentProgress, string type)
        {
            Url = url;
            PercentProgress = percentProgress;
            Type = type;
        }

        public string Url { get; }

        public int PercentProgress { get; }

        public string Type { get; }
    }
}
