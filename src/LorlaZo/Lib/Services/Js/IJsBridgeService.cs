/*
 * Contract for native calls into one browser's page, plus adding words to its spelling dictionary.
 */
namespace LorlaZo.Lib.Services.Js
{
    public interface IJsBridgeService
    {
        void AddWordToDictionary(string word);

        void OpenMailto(string url);

        void Open(string url);

        void OpenDraft(string draftJson);

        void OpenSearch(string query);

        void ComposerDidClose(string draftJson);
    }
}
