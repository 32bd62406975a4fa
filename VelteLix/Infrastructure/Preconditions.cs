namespace VelteLix.GIS.Infrastructure
{
    using System;

    public static class Preconditions
    {
        /// <summary>
        /// Returns the value, so that it can be checked where it is passed on.
        /// </summary>
        public static string CheckNotNullOrEmpty(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("Must not be null or empty.", name);
            }

            return value;
        }
    }
}
