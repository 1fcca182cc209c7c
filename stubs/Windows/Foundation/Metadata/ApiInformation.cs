// Stand-in for the Windows Runtime (not served here): a type is present when it is loaded in this process.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Foundation.Metadata
{
    public static class ApiInformation
    {
        // Not in Windows: types a test takes away, as on a system without them.
        public static readonly ISet<string> Absent = new HashSet<string>();

        public static bool IsTypePresent(string typeName)
        {
            return !Absent.Contains(typeName) && AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetType(typeName) != null);
        }
    }
}
