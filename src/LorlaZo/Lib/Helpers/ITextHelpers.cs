/*
 * Contract for escaping script text, checking web URIs and capitalizing text.
 */
namespace LorlaZo.Lib.Helpers
{
    public interface ITextHelpers
    {
        string JsEscape(string text);

        bool IsValidUri(string uri);

        string CapitalizeFirstLetter(string text);
    }
}
