namespace LorlaZo.Lib.Messages
{
    public class ReplaceMissplellingMessage
    {
        public ReplaceMissplellingMessage(string newSpelling)
        {
            NewSpelling = newSpelling;
        }

        public string NewSpelling { get; }
    }
}
