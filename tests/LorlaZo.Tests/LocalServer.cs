using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading.Tasks;

namespace LorlaZo.Tests
{
    // Serves Files on the AppUrl of App.config; "/slow" streams slowly enough to be cancelled.
    internal class LocalServer
    {
        public const string Url = "http://127.0.0.1:47311";

        public static readonly LocalServer Instance = new LocalServer();

        private readonly HttpListener listener = new HttpListener();

        private LocalServer()
        {
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public ConcurrentDictionary<string, byte[]> Files { get; } = new ConcurrentDictionary<string, byte[]>();

        public ConcurrentQueue<string> Requested { get; } = new ConcurrentQueue<string>();

        private async Task Serve()
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                var path = context.Request.Url.AbsolutePath;
                Requested.Enqueue(path);
                try
                {
                    if (path == "/slow")
                    {
                        context.Response.ContentLength64 = 1 << 22;
                        for (var i = 0; i < 1 << 8; i++)
                        {
                            await context.Response.OutputStream.WriteAsync(new byte[1 << 14], 0, 1 << 14);
                            await Task.Delay(100);
                        }
                    }
                    else if (Files.TryGetValue(path, out var data))
                    {
                        context.Response.ContentLength64 = data.Length;
                        await context.Response.OutputStream.WriteAsync(data, 0, data.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }

                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
