/*
 * Stands in for the three window services: dialogs return whatever a test set beforehand,
 * activations and main-thread requests are only counted, and badge updates are ignored.
 */
using LorlaZo.Lib.UIServices;
using System;

namespace LorlaZo.Tests
{
    // Plays the user at the WPF window.
    internal class WpfServices : IWindowService, IDispatcherService, ITaskBarOverlayService
    {
        public int Activations { get; private set; }

        public int MainThreadRuns { get; private set; }

        public string DirectoryToSelect { get; set; }

        public string FileToSave { get; set; }

        public void ActivateMainWindow() => Activations++;

        public string SelectDirectoryOnMain(string path, string title) => DirectoryToSelect;

        public string SelectSaveFileOnMain(string directory, string fileName) => FileToSave;

        /// <summary>
        /// The action is never run, only counted, so a test can assert that the main thread was not
        /// asked.
        /// </summary>
        public void RunOnMainThread(Action action) => MainThreadRuns++;

        public void UpdateBadgeOverlay(string badgeCount)
        {
        }
    }
}
