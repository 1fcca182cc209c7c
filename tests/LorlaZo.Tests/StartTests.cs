using LorlaZo.Lib.Services;
using LorlaZo.Lib.Services.Js;
using LorlaZo.Properties;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorlaZo.Tests
{
    public class StartTests
    {
        private static readonly string Exe = typeof(Program).Assembly.Location;

        [Fact]
        public void StartLoadsTheAppWithItsBindingAndExitDisposesAndSaves()
        {
            var desktop = new Desktop();
            var factory = desktop.Container.Resolve<IBrowserFactory>();

            Assert.Equal(LocalServer.Url, desktop.ViewModel.Browser.Address);
            Assert.IsType<JsBinding>(desktop.Page);
            Assert.IsType<ContextMenuHandler>(desktop.ViewModel.Browser.MenuHandler);

            desktop.Wpf.DirectoryToSelect = Path.GetTempPath();
            desktop.Page.UpdateDownloadLocation();
            Program.Exit(desktop.Container);
            Settings.Default.Reload();

            Assert.True(factory.MakeBrowser().IsDisposed);
            Assert.Equal(Path.GetTempPath(), Settings.Default.DownloadsPath);
        }

        [Fact]
        public void LinksFromTheCommandLineOpenInTheMainPage()
        {
            var desktop = new Desktop("--squirrel-firstrun", "mailto:a@b.c", "lorlazo://inbox/1");

            desktop.WaitForScript(desktop.Constants.OpenMailtoMethodName, "mailto:a@b.c");
            desktop.WaitForScript(desktop.Constants.OpenMethodName, "lorlazo://inbox/1");
            Assert.Equal(2, desktop.Record.Scripts.Count);
            Assert.Equal(1, desktop.Wpf.Activations);
        }

        [Fact]
        public void RegisterSchemesRelaunchWritesTheHandlerKeys()
        {
            Registry.CurrentUser.CreateSubKey(@"Software\Classes").Close();
            Registry.CurrentUser.CreateSubKey(@"Software\RegisteredApplications").Close();

            Assert.Equal(0, Run("--register-schemes"));

            var classes = Registry.CurrentUser.OpenSubKey(@"Software\Classes");
            foreach (var key in new[] { "lorlazo", "front-mailto", "mailto", "Front.AssocUrl.Mailto", "Front.AssocUrl.Lorlazo" })
            {
                Assert.Equal($"\"{Exe}\" \"%1\"", classes.OpenSubKey(key + @"\shell\open\command").GetValue(string.Empty));
            }

            Assert.Equal("URL:mailto", classes.OpenSubKey("mailto").GetValue(string.Empty));
            Assert.Equal("Front.AssocUrl.Mailto", Registry.CurrentUser.OpenSubKey(@"Software\Front\Application\Capabilities\UrlAssociations").GetValue("mailto"));
            Assert.Equal(@"Software\Front\Application\Capabilities", Registry.CurrentUser.OpenSubKey(@"Software\RegisteredApplications").GetValue("Front.Application.1.0"));
        }

        [Fact]
        public void SquirrelEventsMakeAndRemoveTheShortcut()
        {
            var shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "LorlaZo.url");

            Assert.Equal(0, Run("--squirrel-install 1.0.0"));
            Assert.Contains(new Uri(Exe).AbsoluteUri, File.ReadAllText(shortcut));

            Assert.Equal(0, Run("--squirrel-uninstall 1.0.0"));
            Assert.False(File.Exists(shortcut));
        }

        [Fact]
        public void UpdateFetchesTheNewestReleaseTenSecondsAfterStart()
        {
            var package = Encoding.UTF8.GetBytes("package");
            var sha1 = BitConverter.ToString(SHA1.Create().ComputeHash(package)).Replace("-", string.Empty);
            LocalServer.Instance.Files["/releases/RELEASES"] = Encoding.UTF8.GetBytes(
                $"{sha1} LorlaZo-9.1.0-delta.nupkg 7\n{sha1} LorlaZo-9.0.0-full.nupkg 7\n{sha1} LorlaZo-9.1.0-full.nupkg 7\n");
            LocalServer.Instance.Files["/releases/LorlaZo-9.1.0-full.nupkg"] = package;
            var target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "packages", "LorlaZo-9.1.0-full.nupkg");
            File.Delete(target);

            var updateService = new Desktop().Container.Resolve<IUpdateService>();

            // As from Main: no synchronization context for the delayed check to come back to.
            Task.Run(() => updateService.Initialize());

            Desktop.WaitUntil(() => File.Exists(target));
            Assert.Equal(package, File.ReadAllBytes(target));
        }

        private static int Run(string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}") { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
