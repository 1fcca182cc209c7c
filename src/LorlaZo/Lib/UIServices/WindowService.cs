/*
 * Activates the main window and shows WinForms folder and save-file dialogs, each run
 * synchronously on the UI thread through IDispatcherService. Callers on worker threads therefore
 * receive the chosen path directly, or null when the dialog is not confirmed.
 */
using LorlaZo.Lib.Infrastructure;
using System.Windows;
using System.Windows.Forms;

namespace LorlaZo.Lib.UIServices
{
    internal class WindowService : IWindowService
    {
        private readonly IDispatcherService dispatcherService;

        public WindowService(IDispatcherService dispatcherService)
        {
            Ensure.Argument.IsNotNull(dispatcherService, nameof(dispatcherService));

            this.dispatcherService = dispatcherService;
        }

        public void ActivateMainWindow()
        {
            dispatcherService.RunOnMainThread(() =>
            {
                var window = System.Windows.Application.Current.MainWindow;
                // A minimized window is restored to Normal before activation; a maximized one
                // keeps its state.
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }

                window.Activate();
            });
        }

        public string SelectDirectoryOnMain(string path, string title)
        {
            return Show(new FolderBrowserDialog { SelectedPath = path, Description = title }, d => d.SelectedPath);
        }

        public string SelectSaveFileOnMain(string directory, string fileName)
        {
            return Show(new SaveFileDialog { InitialDirectory = directory, FileName = fileName }, d => d.FileName);
        }

        private string Show<T>(T dialog, System.Func<T, string> result) where T : CommonDialog
        {
            // This is written inside the UI-thread action. Reading it afterwards is valid because
            // Invoke waits for that action.
            string selected = null;
            dispatcherService.RunOnMainThread(() =>
            {
                // The dialog is disposed after it is shown, so each call needs a new instance.
                using (dialog)
                {
                    // Any result other than OK yields null.
                    selected = dialog.ShowDialog() == DialogResult.OK ? result(dialog) : null;
                }
            });
            return selected;
        }
    }
}
