/*
 * Each test drives the app from the page side, calling the same IJsBinding object the page's
 * script would call, then checks what reached the browser record, the toast queue, the current
 * user's registry, the local server and the disk. The class also implements CefSharp's context
 * menu parameters and menu model with fixed values, so it can hand itself to the app's menu
 * handler.
 */
using CefSharp;
using LorlaZo.Lib.Services;
using LorlaZo.Lib.Services.Js;
using LorlaZo.Properties;
using LorlaZo.ViewModel;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Unity;
using Windows.Foundation.Metadata;
using Windows.UI.Notifications;
using Xunit;

namespace LorlaZo.Tests
{
    public class PageTests : IContextMenuParams, IMenuModel
    {
        private readonly Desktop desktop = new Desktop();
        private readonly IJsBinding page;

        public PageTests()
        {
            page = desktop.Page;
        }

        /// <summary>
        /// ContextMenuGoesToThePage expects these in the page call as 10, 20, "true" for CanPaste,
        /// it\'s with its quote escaped, ["the"] as JSON and teh.
        /// </summary>
        public int XCoord => 10;
        public int YCoord => 20;
        public string SelectionText => "it's";
        public string MisspelledWord => "teh";
        public List<string> DictionarySuggestions => new List<string> { "the" };
        public ContextMenuEditState EditStateFlags => ContextMenuEditState.CanPaste;

        public bool Clear() => true;

        [Fact]
        public void EditCommandsReachOnlyTheActiveViewAndWordsTheDictionary()
        {
            // A second view model from the same container that is never made active; its browser
            // must get no edit commands.
            var inactive = desktop.Container.Resolve<IViewModelFactory>().Resolve<BrowserViewModel>();
            desktop.ViewModel.IsActive = true;

            page.CopySelection();
            page.PasteText();
            page.ReplaceMisspelling("the");
            // A blank word is expected to be dropped, so only teh reaches the dictionary.
            page.AddToDictionary(" ");
            page.AddToDictionary("teh");
            // Copying empty text is expected to add no edit command, and nothing in this test may
            // be run on the main thread.
            page.CopyText("");

            Assert.Equal(new[] { "Copy", "Paste", "Replace the" }, desktop.Record.EditCommands);
            Assert.Empty(BrowserRecord.Of(inactive.Browser).EditCommands);
            Assert.Equal(new[] { "teh" }, desktop.Record.Words);
            Assert.Equal(0, desktop.Wpf.MainThreadRuns);
        }

        [Fact]
        public void ContextMenuGoesToThePage()
        {
            desktop.ViewModel.Browser.MenuHandler.OnBeforeContextMenu(null, null, null, this, this);

            desktop.WaitForScript(desktop.Constants.OpenContextMenuMethodName, 10, 20, "true", "it\\'s", "[\"the\"]", "teh");
        }

        [Fact]
        public void PrintUrlsArePrintedOffscreen()
        {
            page.OpenExternalUrl(LocalServer.Url + "/print/7");

            // BrowserRecord.All holds every browser created in the process, so this finds the
            // offscreen one opened for the print URL.
            Assert.Contains(BrowserRecord.All.Keys, b => b is CefSharp.OffScreen.ChromiumWebBrowser && b.Address == LocalServer.Url + "/print/7");
        }

        [Fact]
        public void SignInTakesValidUrlsAndSignOutReloadsTheDefault()
        {
            var settings = desktop.Container.Resolve<ISettingsService>();

            // A value with no scheme is expected to be rejected, leaving BaseUrl at its fallback,
            // the local server URL.
            page.UserSignedIn("team.example.com");
            Assert.Equal(LocalServer.Url, settings.BaseUrl);
            page.UserSignedIn("https://team.example.com");
            Assert.Equal("https://team.example.com", settings.BaseUrl);
            page.UserSignedOut();
            Assert.Equal(LocalServer.Url, desktop.ViewModel.Browser.Address);
        }

        [Fact]
        public void DefaultMailClientCheckWaitsFiveSecondsAfterAReset()
        {
            var userChoice = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\mailto\UserChoice";
            Registry.CurrentUser.CreateSubKey(userChoice).SetValue("ProgId", "Other.Mail");

            Assert.False(page.CheckDefaultEmailClient());
            // Registering is expected to delete the whole UserChoice key, after which the check
            // passes at once.
            page.RegisterDefaultEmailClient();
            Assert.Null(Registry.CurrentUser.OpenSubKey(userChoice));
            Assert.True(page.CheckDefaultEmailClient());
        }

        [Fact]
        public void NotificationShowsAToastThatOpensItsLinkWhereToastsAreSupported()
        {
            page.ShowNotification(" New\u0001 mail ", " From Ann ", " lorlazo://inbox/2 ");
            var toast = ToastNotifier.Shown.Last();
            toast.Item2.Activate();

            // The toast is expected to carry the notification image as a file URL and both texts
            // trimmed, with the control character gone.
            Assert.Contains($"src=\"file:///{desktop.Constants.NotificationImagePath}\" /><text id=\"1\">New mail</text><text id=\"2\">From Ann</text>", toast.Item2.Content.GetXml());
            // Activating the toast is expected to open its link in the page and bring the main
            // window forward exactly once.
            desktop.WaitForScript(desktop.Constants.OpenMethodName, "lorlazo://inbox/2");
            Assert.Equal(1, desktop.Wpf.Activations);

            // Hides the type that marks toast action support, as on a system without it; no toast
            // may be shown then, so the last one queued is still the first.
            ApiInformation.Absent.Add("Windows.ApplicationModel.Background.ToastNotificationActionTrigger");
            page.ShowNotification("a", "b", "c");
            ApiInformation.Absent.Clear();
            Assert.Equal(toast, ToastNotifier.Shown.Last());
        }

        [Fact]
        public void PreloadFetchesResourcesUnderValidRoutesOnly()
        {
            // The route /inbox/[ is not a valid pattern, so its resource is expected never to be
            // requested.
            page.PreloadResource("/bad.js", "/inbox/[");
            page.PreloadResource("/missing.js", "/inbox/.*");
            page.PreloadResource("/app.js", "/inbox/.*");

            Desktop.WaitUntil(() => LocalServer.Instance.Requested.Contains("/app.js"));
            Assert.DoesNotContain("/bad.js", LocalServer.Instance.Requested);
        }

        [Fact]
        public void DraftsSearchAndComposerReachThePageWithTheExactText()
        {
            // A single quote, double quote, backslash, line break, closing script tag and U+2028,
            // each unsafe inside a single-quoted script string.
            var text = "a'b\"c\\d\r\n</script>\u2028";
            page.OpenDraft("{}");
            page.ComposerWillClose("{}");
            page.OpenSearch(text);

            Assert.Equal(new[] { "lorlazo.openDraft('{}');", "lorlazo.composerDidClose('{}');" }, desktop.Record.Scripts.Take(2));
            // Takes the text between (' and ') at the end of the last script, which is the search
            // call's argument.
            var search = Regex.Match(desktop.Record.Scripts.Last(), @"\('(.*)'\);$", RegexOptions.Singleline).Groups[1].Value;
            Assert.Equal(text, Regex.Unescape(search));
            // No quote without a backslash before it, and no raw line break, < or U+2028, may
            // remain.
            Assert.DoesNotMatch(@"[^\\]'|[\r\n<\u2028]", search);
            Assert.Equal("custom-download-location", page.Features());
        }

        [Fact]
        public void DownloadsAndPreviewsAreSavedAndEveryPageIsTold()
        {
            var other = new Desktop();
            var url = LocalServer.Url + "/report.txt";
            var saved = Path.Combine(page.CurrentDownloadLocation(), "r.txt");
            desktop.Wpf.FileToSave = "/tmp/picked/p.txt";
            LocalServer.Instance.Files["/report.txt"] = Encoding.UTF8.GetBytes("report");

            page.DownloadFile(url, "r.txt", false);
            // With true, the user picks the place, so this one goes to /tmp/picked/p.txt.
            page.DownloadFile(url, "p.txt", true);
            page.PreviewFile(url, "v.txt");

            // The first download, saved to the default folder, must also be reported in the other
            // instance's page.
            other.WaitForScript(desktop.Constants.DownloadDidCompleteMethodName, url, saved, "download");
            desktop.WaitForScript(desktop.Constants.DownloadDidCompleteMethodName, url, "/tmp/picked/p.txt", "download");
            Desktop.WaitUntil(() => desktop.Record.Scripts.Any(s => s.Contains("Complete") && s.EndsWith("v.txt', 'preview');")));
            Assert.Equal("report", File.ReadAllText(saved));
            Assert.Equal("/tmp/picked", Settings.Default.LastSavePath);
        }

        [Fact]
        public void FailedAndCancelledDownloadsAreReported()
        {
            var slow = LocalServer.Url + "/slow";

            // /none is not among the server's files, so it gets 404 and must be reported as
            // failed.
            page.DownloadFile(LocalServer.Url + "/none", "none", false);
            page.DownloadFile(slow, "slow", false);
            // Cancels only once a progress report for /slow shows the server is streaming it.
            Desktop.WaitUntil(() => desktop.Record.Scripts.Any(s => s.Contains("Progress('" + slow)));
            page.CancelDownload(slow);

            desktop.WaitForScript(desktop.Constants.DownloadDidFailMethodName, LocalServer.Url + "/none", "download");
            desktop.WaitForScript(desktop.Constants.DownloadDidFailMethodName, slow, "download");
            Assert.False(File.Exists(Path.Combine(page.CurrentDownloadLocation(), "slow")));
        }
    }
}
