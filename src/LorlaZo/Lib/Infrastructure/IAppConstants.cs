/*
 * Contract for the application's fixed values, implemented by AppConstants.
 */
namespace LorlaZo.Lib.Infrastructure
{
    public interface IAppConstants
    {
        string AppUrl { get; }

        string UpdateUrl { get; }

        string PrintPath { get; }

        string ParameterRegisterSchemes { get; }

        string DefaultDownloadsPath { get; }

        string JsBindingName { get; }

        string NotificationAppId { get; }

        string NotificationImagePath { get; }

        /// <summary>
        /// Despite the names, each *MethodName member returns a full string.Format template of a
        /// JavaScript statement, not just a function name.
        /// </summary>
        string OpenContextMenuMethodName { get; }

        string DownloadDidFailMethodName { get; }

        string DownloadDidProgressMethodName { get; }

        string DownloadDidCompleteMethodName { get; }

        string OpenMailtoMethodName { get; }

        string OpenMethodName { get; }

        string OpenDraftMethodName { get; }

        string OpenSearchMethodName { get; }

        string ComposerDidCloseMethodName { get; }
    }
}
