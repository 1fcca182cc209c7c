/*
 * Implements IJsonService by passing the object to Json.NET's JsonConvert with default settings.
 */
using Newtonsoft.Json;

namespace LorlaZo.Lib.Helpers
{
    internal class JsonService : IJsonService
    {
        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
