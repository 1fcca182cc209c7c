/*
 * Contract for the object BrowserViewModel registers with the page under JsBindingName, so its
 * members are what page script can call. They cover clipboard and spelling actions, opening links
 * and files, downloads, sign-in state, the default mail client, notifications, the badge count,
 * preloading, search and drafts.
 */
namespace LorlaZo.Lib.Services.Js
{
    public interface IJsBinding
    {
        string Features();

        void CopyText(string textToCopy);

        void CopySelection();

        void PasteText();

        void ReplaceMisspelling(string word);

        void AddToDictionary(string word);

        void OpenExternalUrl(string url);

        void DownloadFile(string url, string name, bool promptForPath);

        void PreviewFile(string url, string name);

        void CancelDownload(string url);

        void OpenFile(string filename);

        void Open(string url);

        void UserSignedIn(string ssoBaseUrl);

        void UserSignedOut();

        bool CheckDefaultEmailClient();

        void RegisterDefaultEmailClient();

        string CurrentDownloadLocation();

        void UpdateDownloadLocation();

        void ShowNotification(string title, string description, string link);

        void UpdateBadge(string badgeCount);

        void PreloadResource(string resource, string route);

        void OpenDraft(string draftJson);

        void OpenSearch(string query);

        void ComposerWillClose(string draftJson);
    }
}
