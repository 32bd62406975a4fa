/*
 * Throws ArgumentNullException carrying the given parameter name when the argument is null, and
 * does nothing otherwise.
 */
namespace VelteLix.GIS.Infrastructure
{
    using System;

    public static class Throw
    {
        public static void IfArgumentNull(object argument, string name)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
