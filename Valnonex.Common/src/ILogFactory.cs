/*
 * Contract for obtaining loggers: a default one, or one identified by a type or by a name.
 */
using System;

namespace Valnonex.Common
{
    public interface ILogFactory
    {
        /// <summary>
        /// Returns an <see cref="ILog"/>.
        /// </summary>
        ILog GetLog();

        /// <summary>
        /// Returns an <see cref="ILog"/> by a Type.
        /// </summary>
        /// <param name="type">The Type.</param>
        ILog GetLog(Type type);

        /// <summary>
        /// Returns an <see cref="ILog"/> by a name.
        /// </summary>
        /// <param name="name">The name.</param>
        ILog GetLog(string name);
    }
}
