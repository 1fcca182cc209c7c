// Stand-in for Squirrel.Windows (not served here): a small working replacement for what LorlaZo calls.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Squirrel
{
    public class UpdateManager : IDisposable
    {
        private readonly string urlOrPath;
        private readonly string rootDirectory;

        public UpdateManager(string urlOrPath, string applicationName = null, string rootDirectory = null)
        {
            this.urlOrPath = urlOrPath;
            // The app runs from root/app-x.y.z and its packages are kept in root/packages.
            this.rootDirectory = rootDirectory ?? Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        private static string ExePath => Assembly.GetEntryAssembly().Location;

        private static string ShortcutPath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
            Path.GetFileNameWithoutExtension(ExePath) + ".url");

        // RELEASES lists "SHA1 file size" a line; the newest full package above the running version is fetched.
        public async Task<string> UpdateApp()
        {
            var current = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0);
            var newest = Encoding.UTF8.GetString(await Fetch("RELEASES"))
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Trim().Split(' '))
                .Select(parts => new { Sha1 = parts[0], File = parts[1], Match = Regex.Match(parts[1], @"-(\d+(\.\d+)+)-full\.nupkg$") })
                .Where(release => release.Match.Success && new Version(release.Match.Groups[1].Value) > current)
                .OrderByDescending(release => new Version(release.Match.Groups[1].Value))
                .FirstOrDefault();
            if (newest == null)
            {
                return null;
            }

            var package = await Fetch(newest.File);
            using (var sha1 = SHA1.Create())
            {
                if (!BitConverter.ToString(sha1.ComputeHash(package)).Replace("-", string.Empty).Equals(newest.Sha1, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException(newest.File + " does not match its SHA1");
                }
            }

            var packages = Directory.CreateDirectory(Path.Combine(rootDirectory, "packages")).FullName;
            File.WriteAllBytes(Path.Combine(packages, newest.File), package);
            return newest.File;
        }

        public void CreateShortcutForThisExe()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ShortcutPath));
            File.WriteAllText(ShortcutPath, "[InternetShortcut]\r\nURL=" + new Uri(ExePath).AbsoluteUri + "\r\n");
        }

        public void RemoveShortcutForThisExe()
        {
            File.Delete(ShortcutPath);
        }

        public void Dispose()
        {
        }

        private async Task<byte[]> Fetch(string name)
        {
            var location = urlOrPath.TrimEnd('/', '\\') + "/" + name;
            if (!location.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return File.ReadAllBytes(location);
            }

            using (var client = new WebClient())
            {
                return await client.DownloadDataTaskAsync(location);
            }
        }
    }
}
