/*
 * Contract for activating the main window and showing dialogs that return a chosen path, or null.
 */
namespace LorlaZo.Lib.UIServices
{
    public interface IWindowService
    {
        void ActivateMainWindow();

        string SelectDirectoryOnMain(string path, string title);

        string SelectSaveFileOnMain(string directory, string fileName);
    }
}
