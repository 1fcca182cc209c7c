/*
 * Hands a URL or a file to the shell's default handler through Process.Start. Any exception is
 * swallowed, so a failed launch gives callers no signal.
 */
using System.Diagnostics;

namespace LorlaZo.Lib.Services
{
    internal class ExternalProcessService : IExternalProcessService
    {
        public void OpenUrl(string url) => Open(url);

        public void OpenFile(string filename) => Open(filename);

        private static void Open(string target)
        {
            try
            {
                Process.Start(target);
            }
            catch
            {
            }
        }
    }
}
