// CefSharp stand-in.
using System.Collections.Generic;

namespace CefSharp
{
    /// <summary>
    /// Only six of CefSharp's many parameters.
    /// </summary>
    public interface IContextMenuParams
    {
        int XCoord { get; }

        int YCoord { get; }

        string SelectionText { get; }

        string MisspelledWord { get; }

        List<string> DictionarySuggestions { get; }

        ContextMenuEditState EditStateFlags { get; }
    }
}
