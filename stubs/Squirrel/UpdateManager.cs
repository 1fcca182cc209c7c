// Squirrel.Windows stand-in.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Squirrel
{
    public class UpdateManager : IDisposable
    {
        private readonly string urlOrPath;

        public UpdateManager(string urlOrPath)
        {
            this.urlOrPath = urlOrPath.TrimEnd('/', '\\') + "/";
        }

        private static string ExePath => Assembly.GetEntryAssembly().Location;

        private static string ShortcutPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Path.GetFileNameWithoutExtension(ExePath) + ".url");

        // RELEASES lines are "SHA1 file size"; the newest full package goes beside the app's folder, to packages.
        public async Task<string> UpdateApp()
        {
            var current = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0);
            var newest = File.ReadAllLines(await Fetch("RELEASES", Path.GetTempFileName()))
                .Select(line => Regex.Match(line, @"\S+ (\S+-(\d+(\.\d+)+)-full\.nupkg) "))
                .Where(match => match.Success && new Version(match.Groups[2].Value) > current)
                .OrderBy(match => new Version(match.Groups[2].Value))
                .LastOrDefault()?.Groups[1].Value;
            if (newest != null)
            {
                // Only downloads the package; Squirrel's UpdateApp also applies it and returns a
                // ReleaseEntry, not a file name.
                await Fetch(newest, Path.Combine(Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "/../packages").FullName, newest));
            }

            return newest;
        }

        public void CreateShortcutForThisExe()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ShortcutPath));
            // Squirrel makes .lnk shortcuts on the desktop and Start menu; this writes one .url
            // file.
            File.WriteAllText(ShortcutPath, "[InternetShortcut]\r\nURL=" + new Uri(ExePath).AbsoluteUri + "\r\n");
        }

        public void RemoveShortcutForThisExe() => File.Delete(ShortcutPath);

        public void Dispose()
        {
        }

        private async Task<string> Fetch(string name, string path)
        {
            using (var client = new WebClient())
            {
                await client.DownloadFileTaskAsync(urlOrPath + name, path);
                return path;
            }
        }
    }
}
