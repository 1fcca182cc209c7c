/*
 * Downloads a resource's bytes and keeps them in a concurrent dictionary keyed by the route
 * regex's pattern text.
 */
using LorlaZo.Lib.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LorlaZo.Lib.Services
{
    internal class PreloadCacheService : IPreloadCacheService
    {
        private readonly ConcurrentDictionary<string, byte[]> resources = new ConcurrentDictionary<string, byte[]>();

        public async Task AddAndPreloadResourceAsync(Regex route, Uri resource)
        {
            Ensure.Argument.IsNotNull(route, nameof(route));
            Ensure.Argument.IsNotNull(resource, nameof(resource));

            using (var client = new WebClient())
            {
                // The same pattern replaces earlier bytes. A download error surfaces from the
                // await, and nothing is stored.
                resources[route.ToString()] = await client.DownloadDataTaskAsync(resource);
            }
        }
    }
}
