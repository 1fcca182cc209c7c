/*
 * One shared HTTP server on a fixed local port, started on first use of the class, plays the app's
 * web host. Each request runs on its own task, is logged in Requested and is answered from Files
 * by its path.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Threading.Tasks;

namespace LorlaZo.Tests
{
    // At the AppUrl of App.config.
    internal class LocalServer
    {
        public const string Url = "http://127.0.0.1:47311";

        public static readonly LocalServer Instance = new LocalServer();

        private LocalServer()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    _ = Task.Run(() => Answer(context.Request.Url.AbsolutePath, context.Response));
                }
            });
        }

        public ConcurrentDictionary<string, byte[]> Files { get; } = new ConcurrentDictionary<string, byte[]>();

        public ConcurrentBag<string> Requested { get; } = new ConcurrentBag<string>();

        private async Task Answer(string path, HttpListenerResponse response)
        {
            Requested.Add(path);
            Files.TryGetValue(path, out var data);
            // Only a registered file or /slow gets 200; every other path gets 404 with an empty
            // body.
            response.StatusCode = data != null || path == "/slow" ? 200 : 404;
            // For /slow: 50 rounds of 9999 zero bytes, 200 ms apart, about 10 s and 499,950 bytes
            // in all, long enough to cancel a download mid-way.
            for (var i = 0; data == null && i < 50 && response.StatusCode == 200; i++)
            {
                await response.OutputStream.WriteAsync(new byte[9999], 0, 9999);
                await Task.Delay(200);
            }

            await response.OutputStream.WriteAsync(data ?? new byte[0], 0, data?.Length ?? 0);
            response.Close();
        }
    }
}
