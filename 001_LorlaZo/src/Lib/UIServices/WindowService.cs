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
            dispatcherService.RunOnMainThead(() =>
            {
                var window = System.Windows.Application.Current.MainWindow;
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }

                window.Activate();
            });
        }

        public string SelectDirectoryOnMain(string path, string title)
        {
            string selected = null;
            dispatcherService.RunOnMainThead(() =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = path, Description = title })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        selected = dialog.SelectedPath;
                    }
                }
            });
            return selected;
        }

        public string SelectSaveFileOnMain(string directory, string fileName)
        {
            string selected = null;
            dispatcherService.RunOnMainThead(() =>
            {
                using (var dialog = new SaveFileDialog { InitialDirectory = directory, FileName = fileName })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        selected = dialog.FileName;
                    }
                }
            });
            return selected;
        }
    }
}
