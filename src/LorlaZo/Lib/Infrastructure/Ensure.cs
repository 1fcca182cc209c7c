/*
 * Argument guards that throw ArgumentNullException for null, and ArgumentException for empty or
 * white-space strings, each naming the parameter.
 */
using System;

namespace LorlaZo.Lib.Infrastructure
{
    public static class Ensure
    {
        public static class Argument
        {
            public static void IsNotNull(object value, string name)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(name);
                }
            }

            public static void IsNotNullOrWhiteSpace(string value, string name)
            {
                // The null check runs first, so null gives ArgumentNullException while "" or "  "
                // give ArgumentException.
                IsNotNull(value, name);
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException("Value cannot be empty or white space.", name);
                }
            }
        }
    }
}
