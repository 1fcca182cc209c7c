/*
 * Contract for downloading a resource and storing it under a route pattern.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace LorlaZo.Lib.Services
{
    public interface IPreloadCacheService
    {
        Task AddAndPreloadResourceAsync(Regex route, Uri resource);
    }
}
