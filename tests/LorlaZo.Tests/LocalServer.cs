using System.Collections.Concurrent;
using System.Net;
using System.Threading.Tasks;

namespace LorlaZo.Tests
{
    // Serves Files at the AppUrl of App.config; "/slow" trickles long enough to be cancelled.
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

        public ConcurrentQueue<string> Requested { get; } = new ConcurrentQueue<string>();

        private async Task Answer(string path, HttpListenerResponse response)
        {
            Requested.Enqueue(path);
            Files.TryGetValue(path, out var data);
            var slow = path == "/slow";
            response.StatusCode = data != null || slow ? 200 : 404;
            response.ContentLength64 = slow ? 1 << 20 : data?.Length ?? 0;
            for (var i = 0; slow && i < 1 << 6; i++)
            {
                await response.OutputStream.WriteAsync(new byte[1 << 14], 0, 1 << 14);
                await Task.Delay(200);
            }

            await response.OutputStream.WriteAsync(data ?? new byte[0], 0, data?.Length ?? 0);
            response.Close();
        }
    }
}
