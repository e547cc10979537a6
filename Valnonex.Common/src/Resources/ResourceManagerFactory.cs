/*
 * Holds one process-wide resource manager factory that callers can replace and that hands out a
 * resource manager per type. Until a factory is set, the built-in fallback returns a manager that
 * echoes every key back unformatted, so text lookups yield the key itself rather than failing.
 * Replacing the factory and asking it for a manager both happen under the same lock, so a lookup
 * always sees one complete factory and factory calls run one at a time.
 */
using System;

namespace Valnonex.Common.Resources
{
    /// <summary>
    /// The collection of factory methods for initializing localized resource managers.
    /// </summary>
    public static class ResourceManagerFactory
    {
        /// <summary>
        /// Provides a transparent locking context.
        /// </summary>
        private static readonly object LockObject;

        /// <summary>
        /// Represents a default resource manager factory instance.
        /// </summary>
        private static IResourceManagerFactory _factory;

        /// <summary>
        /// Initializes the <see cref="ResourceManagerFactory"/> class and sets the default resource manager factory to <see cref="FakeFactory"/>.
        /// </summary>
        static ResourceManagerFactory()
        {
            // The static constructor sets up the lock and the fallback before any member of the
            // class can be used, so readers start with a non-null factory.
            LockObject = new object();
            _factory = new FakeFactory();
        }

        /// <summary>
        /// Assigns the custom resource manager factory implementation to <see cref="_factory"/> field.
        /// </summary>
        /// <param name="factory">
        /// A concrete implementation instance of <see cref="IResourceManagerFactory"/> interface.
        /// </param>
        public static void SetDefaultResourceManagerFactory(IResourceManagerFactory factory)
        {
            Guard.NullArgument(factory, "factory");

            // The lock orders the swap with GetResourceManager, which reads _factory under the
            // same lock.
            lock (LockObject)
            {
                _factory = factory;
            }
        }

        /// <summary>
        /// Tries to locate a specific resource providing manager which can further operate on a specific
        /// <see cref="Type"/>.
        /// </summary>
        /// <param name="sourceType">A specific type with which the resource manager will coop.</param>
        /// <returns>An instance of <see cref="IResourceManager"/> which should be requested for the specific type.</returns>
        public static IResourceManager GetResourceManager(Type sourceType)
        {
            lock (LockObject)
            {
                // The factory call runs while the lock is held, so a slow factory delays every
                // other lookup and every replacement until it returns.
                return _factory.GeResourceManager(sourceType);
            }
        }

        #region Nested type: FakeFactory

        /// <summary>
        /// The fallback factory ignores sourceType and returns a fresh echoing manager on each
        /// call; the manager keeps no state.
        /// </summary>
        private class FakeFactory : IResourceManagerFactory
        {
            /// <summary>
            /// Returns a fake <see cref="IResourceManager"/> implementation.
            /// </summary>
            /// <param name="sourceType">A specific type to search the resources for.</param>
            /// <returns>A fake instance of <see cref="IResourceManager"/> interface implementation.</returns>
            public IResourceManager GeResourceManager(Type sourceType)
            {
                return new FakeManager();
            }

            #region Nested type: FakeManager

            /// <summary>
            /// Represents a fake implementation of <see cref="IResourceManager"/> interface.
            /// </summary>
            private class FakeManager : IResourceManager
            {
                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetTypeString(string key)
                {
                    // Every lookup returns its key unchanged, so callers see key names in place of
                    // text.
                    return key;
                }

                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <param name="args">A message parameters array.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetTypeString(string key, params object[] args)
                {
                    // The arguments are ignored: GetTypeString("Saved {0}", 3) returns "Saved {0}"
                    // with the placeholder left in.
                    return key;
                }

                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetAsmString(string key)
                {
                    // Behaves like GetTypeString: the key comes back as given.
                    return key;
                }

                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <param name="args">A message parameters array.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetAsmString(string key, params object[] args)
                {
                    // As with GetTypeString, the arguments are not applied.
                    return key;
                }

                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetGlobalString(string key)
                {
                    // GetGlobalString likewise echoes the key.
                    return key;
                }

                /// <summary>
                /// Returns the corresponding <paramref name="key"/> back.
                /// </summary>
                /// <param name="key">A key to get the value for.</param>
                /// <param name="args">A message parameters array.</param>
                /// <returns>The untouched <paramref name="key"/> value back.</returns>
                public string GetGlobalString(string key, params object[] args)
                {
                    // No formatting here either; the arguments are discarded.
                    return key;
                }
            }

            #endregion
        }

        #endregion
    }
}
