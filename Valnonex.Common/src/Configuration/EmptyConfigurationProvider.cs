/*
 * Configuration provider that holds nothing: no sections and no values, and the typed reads return
 * the caller's defaults.
 */
using System.Configuration;

namespace Valnonex.Common.Configuration
{
    /// <summary>
    /// Empty implementation of the IConfigurationProvider
    /// </summary>
    public class EmptyConfigurationProvider : IConfigurationProvider
    {
        public ConfigurationSection GetSection(string name)
        {
            return null;
        }

        public bool IsInitialized
        {
            // False lets callers tell this placeholder apart from a provider that actually loaded
            // configuration.
            get { return false; }
        }

        public string ApplicationBasePath
        {
            get { return null; }
        }

        public bool GetBoolean(string key, bool defaultVal)
        {
            // Returning the supplied default lets callers keep working when no configuration is
            // available.
            return defaultVal;
        }

        public int GetInt(string key, int defaultVal)
        {
            return defaultVal;
        }

        public string this[string key]
        {
            get { return null; }
        }
    }
}
