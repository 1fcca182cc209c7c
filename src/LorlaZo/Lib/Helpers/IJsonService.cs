/*
 * Contract for turning any object into a JSON string.
 */
namespace LorlaZo.Lib.Helpers
{
    public interface IJsonService
    {
        string Serialize(object value);
    }
}
