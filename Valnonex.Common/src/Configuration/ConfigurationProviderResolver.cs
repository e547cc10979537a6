/*
 * Resolves and caches two process-wide configuration providers. ConfigurationProvider comes from
 * the service locator or, if that throws, from a type loaded by name through
 * DynamicInstanceProvider. ConfigurationProviderDataLayer tries a named service-locator
 * registration, then a ConfigFileWatched for this assembly's config file, then an
 * EmptyConfigurationProvider. Both use double-checked locking on one shared lock object.
 */
using System;

using Microsoft.Practices.ServiceLocation;

namespace Valnonex.Common.Configuration
{
    /// <summary>
    /// Resolves the ConfigurationProvider (SPS), which gets the configuration settings from the configuration file.
    /// </summary>
    public static class ConfigurationProviderResolver
    {
        private static IConfigurationProvider _configurationProvider;
        private static readonly object LockObj = new object();

        public static IConfigurationProvider ConfigurationProvider
        {
            get
            {
                // Fast path once a provider is cached; no lock is taken.
                if (_configurationProvider != null)
                {
                    return _configurationProvider;
                }

                try
                {
                    lock (LockObj)
                    {
                        // Checked again inside the lock because another thread may have set it
                        // while this one waited.
                        if (_configurationProvider == null)
                        {
                            try
                            {
                                _configurationProvider = ServiceLocator.Current.GetInstance<IConfigurationProvider>();
                            }
                            catch (Exception)
                            {
                                // Used when the service locator is not set up or has no
                                // registration.
                                _configurationProvider = DynamicInstanceProvider.Load<IConfigurationProvider>("talnerex.SPS.Config",
                                    "talnerex.SPS.Config.DefaultConfigurationProvider");
                            }
                        }
                    }

                }
                catch
                {
                    // If that also fails, null is returned and not cached, so the next read tries
                    // again.
                    _configurationProvider = null;
                }
                return _configurationProvider;
            }
        }

        private static object _configurationProviderDataLayer;

        /// <summary>
        /// Gets the configuration Provoder Data Layer
        /// </summary>
        public static object ConfigurationProviderDataLayer
        {
            get
            {
                if (_configurationProviderDataLayer != null)
                {
                    return _configurationProviderDataLayer;
                }

                try
                {
                    // Every failure path inside and around this setup ends in an
                    // EmptyConfigurationProvider, and the result is cached like the others.
                    TrySetupDataLayerProvider();
                }
                catch
                {
                    _configurationProviderDataLayer = new EmptyConfigurationProvider();
                }

                return _configurationProviderDataLayer;
            }
        }

        private static void TrySetupDataLayerProvider()
        {
            lock (LockObj)
            {
                if (_configurationProviderDataLayer == null)
                {
                    try
                    {
                        _configurationProviderDataLayer = ServiceLocator.Current.GetInstance<IConfigurationProvider>("talnerex.sps.datalayer.dll.config");
                    }
                    catch (Exception)
                    {
                        try
                        {
                            // GetExecutingAssembly is the assembly that contains this class, so
                            // its .Config file, next to it or in bin, is used.
                            _configurationProviderDataLayer = new ConfigFileWatched(System.Reflection.Assembly.GetExecutingAssembly());
                        }
                        catch
                        {
                            _configurationProviderDataLayer = new EmptyConfigurationProvider();
                        }
                    }
                }
            }
        }
    }
}
