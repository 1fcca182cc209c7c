// Windows Runtime stand-in: a type is present when this process has loaded it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Foundation.Metadata
{
    public static class ApiInformation
    {
        // Not in Windows: types a test takes away, as on a system without them.
        public static readonly ISet<string> Absent = new HashSet<string>();

        public static bool IsTypePresent(string typeName) => !Absent.Contains(typeName) && AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetType(typeName) != null);
    }
}
