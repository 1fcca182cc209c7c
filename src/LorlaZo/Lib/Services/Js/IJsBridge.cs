/*
 * Contract for native-to-page calls that show the page's context menu and report download
 * progress, failure and completion.
 */
using System.Collections.Generic;

namespace LorlaZo.Lib.Services.Js
{
    public interface IJsBridge
    {
        /// <summary>
        /// ContextMenuHandler supplies these values from CEF's context-menu parameters.
        /// </summary>
        void OpenContextMenu(int posX, int posY, bool canPaste, string selectionText, IEnumerable<string> dictionarySuggestions, string misspelledWord);

        void DownloadDidFail(string url, string type);

        void DownloadDidProgress(string url, int percentProgress, string type);

        void DownloadDidComplete(string url, string filename, string type);
    }
}
