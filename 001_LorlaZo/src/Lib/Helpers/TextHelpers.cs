using System;
using System.Text;

namespace LorlaZo.Lib.Helpers
{
    internal class TextHelpers : ITextHelpers
    {
        // Escapes text for a quoted JavaScript string literal; "<" is escaped so "</script>" never appears.
        public string JsEscape(string text)
        {
            var builder = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                if (c == '\\' || c == '\'' || c == '"')
                {
                    builder.Append('\\').Append(c);
                }
                else if (c < ' ' || c == '<' || c == '\u2028' || c == '\u2029')
                {
                    builder.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }

        public bool IsValidUri(string uri)
        {
            return Uri.TryCreate(uri, UriKind.Absolute, out var result)
                && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public string CapitalizeFirstLetter(string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
        }
    }
}
