using System.Diagnostics;

namespace LorlaZo.Lib.Services
{
    internal class ExternalProcessService : IExternalProcessService
    {
        public void OpenUrl(string url)
        {
            Start(url);
        }

        public void OpenFile(string filename)
        {
            Start(filename);
        }

        // Opens with the system's default handler; a missing handler is not the page's concern.
        private static void Start(string fileName)
        {
            try
            {
                Process.Start(fileName);
            }
            catch
            {
            }
        }
    }
}
