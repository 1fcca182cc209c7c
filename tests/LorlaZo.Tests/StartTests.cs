/*
 * Tests start-up, exit, scheme registration, installer events and updates. Some build a Desktop
 * inside this process; others run the program's executable under mono with the arguments a handler
 * or installer would pass, and pass only if it exits with 0. Tests in this assembly run one at a
 * time, as they share static state, the current user's registry, folders under HOME and the local
 * server.
 */
using LorlaZo.Lib.Services;
using LorlaZo.Properties;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorlaZo.Tests
{
    public class StartTests
    {
        private static readonly string Exe = typeof(Program).Assembly.Location;

        [Fact]
        public void StartLoadsTheAppOpensItsLinksAndExitDisposesAndSaves()
        {
            // --squirrel-firstrun is expected to be passed over and both links opened, the mailto
            // one by its own method.
            var desktop = new Desktop("--squirrel-firstrun", "mailto:a@b.c", "lorlazo://inbox/1");
            var factory = desktop.Container.Resolve<IBrowserFactory>();
            Assert.Equal(LocalServer.Url, desktop.ViewModel.Browser.Address);
            desktop.WaitForScript(desktop.Constants.OpenMailtoMethodName, "mailto:a@b.c");
            desktop.WaitForScript(desktop.Constants.OpenMethodName, "lorlazo://inbox/1");
            // Exactly those two scripts, so start-up sends the page nothing else.
            Assert.Equal(2, desktop.Record.Scripts.Count);
            // With the setting cleared, the download folder falls back to Downloads under HOME.
            Assert.Equal(Environment.GetEnvironmentVariable("HOME") + "/Downloads", desktop.Page.CurrentDownloadLocation());

            desktop.Wpf.DirectoryToSelect = "/tmp";
            desktop.Page.UpdateDownloadLocation();
            Program.Exit(desktop.Container);
            // Reload reads the saved settings back, so the assertion sees what Exit wrote rather
            // than the value in memory.
            Settings.Default.Reload();

            // MakeBrowser after Exit is expected to hand back a disposed browser.
            Assert.True(factory.MakeBrowser().IsDisposed);
            Assert.Equal("/tmp", Settings.Default.DownloadsPath);
        }

        [Fact]
        public void RegisterSchemesRelaunchWritesTheHandlerKeys()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Classes").Close();

            Run("--register-schemes");

            var classes = Registry.CurrentUser.OpenSubKey(@"Software\Classes");
            // Each open command is the quoted executable path followed by the quoted %1
            // placeholder.
            Assert.Equal($"\"{Exe}\" \"%1\"", classes.OpenSubKey(@"mailto\shell\open\command").GetValue(""));
            Assert.Equal($"\"{Exe}\" \"%1\"", classes.OpenSubKey(@"Front.AssocUrl.Mailto\shell\open\command").GetValue(""));
            Assert.Equal("Front.AssocUrl.Mailto", Registry.CurrentUser.OpenSubKey(@"Software\Front\Application\Capabilities\UrlAssociations").GetValue("mailto"));
        }

        [Fact]
        public void SquirrelEventsMakeAndRemoveTheShortcut()
        {
            var shortcut = Environment.GetEnvironmentVariable("HOME") + "/Desktop/LorlaZo.url";

            // Becomes two arguments, which with the program path make the three SquirrelAwareApp
            // needs before it acts and exits.
            Run("--squirrel-install 1.0.0");
            Assert.Contains(new Uri(Exe).AbsoluteUri, File.ReadAllText(shortcut));
            Run("--squirrel-uninstall 1.0.0");
            Assert.False(File.Exists(shortcut));
        }

        [Fact]
        public void UpdateFetchesTheNewestReleaseTenSecondsAfterStart()
        {
            var target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../packages/LorlaZo-9.1.0-full.nupkg");
            // Only the two full packages match the RELEASES pattern; the highest one newer than
            // the running version, 9.1.0 here, is fetched, and the 7 in its line matches the 7
            // bytes of "package".
            LocalServer.Instance.Files["/releases/RELEASES"] = Encoding.UTF8.GetBytes("a LorlaZo-9.1.0-delta.nupkg 1\nb LorlaZo-9.1.0-full.nupkg 7\nc LorlaZo-9.0.0-full.nupkg 1\n");
            LocalServer.Instance.Files["/releases/LorlaZo-9.1.0-full.nupkg"] = Encoding.UTF8.GetBytes("package");
            File.Delete(target);

            // WaitUntil's 20-second limit leaves room for a delayed first check.
            new Desktop().Container.Resolve<IUpdateService>().Initialize();

            Desktop.WaitUntil(() => File.Exists(target) && new FileInfo(target).Length == 7);
        }

        private static void Run(string arguments)
        {
            var process = Process.Start(new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}") { UseShellExecute = false });
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }
    }
}
