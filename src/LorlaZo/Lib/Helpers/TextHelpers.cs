/*
 * Text helpers that escape text for a quoted JavaScript literal, accept only absolute http or
 * https URIs, and upper-case a first character.
 */
using System;
using System.Text;

namespace LorlaZo.Lib.Helpers
{
    internal class TextHelpers : ITextHelpers
    {
        // For a quoted JavaScript string; "<" is escaped so "</script>" never appears.
        public string JsEscape(string text)
        {
            var builder = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                builder.Append(c < ' ' || c == '<' || c == '\u2028' || c == '\u2029' ? $"\\u{(int)c:x4}" : "\\'\"".IndexOf(c) >= 0 ? "\\" + c : c.ToString());
            }

            return builder.ToString();
        }

        public bool IsValidUri(string uri)
        {
            // Relative URIs and other schemes such as mailto or file return false.
            return Uri.TryCreate(uri, UriKind.Absolute, out var result)
                && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public string CapitalizeFirstLetter(string text)
        {
            // Null and "" come back unchanged; "abc" becomes "Abc", independent of the current
            // culture.
            return string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
        }
    }
}
