/*
 * Adds an emptiness test for Version that treats null and 0.0 as empty.
 */
namespace Valnonex.Common
{
    using System;

    /// <summary>
    /// The extension methods for <see cref="Version"/> goes here.
    /// </summary>
    public static class VersionExtensions
    {
        private static readonly Version Empty = new Version();

        /// <summary>
        /// Determines whether this <see cref="Version"/> instance is empty.
        /// </summary>
        /// <param name="instance">The instance to evaluate.</param>
        public static bool IsEmpty(this Version instance) =>
            instance == null || instance.Equals(Empty);
    }
}
