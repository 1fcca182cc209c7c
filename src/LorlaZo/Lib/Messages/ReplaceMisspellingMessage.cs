/*
 * Immutable message whose replacement word is set once by the constructor.
 */
namespace LorlaZo.Lib.Messages
{
    public class ReplaceMisspellingMessage
    {
        public ReplaceMisspellingMessage(string newSpelling)
        {
            NewSpelling = newSpelling;
        }

        public string NewSpelling { get; }
    }
}
