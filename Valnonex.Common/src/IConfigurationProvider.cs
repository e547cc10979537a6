/*
 * Contract for reading configuration: whole sections, raw string values by key, and booleans and
 * integers that fall back to a given default.
 */
using System.Configuration;

namespace Valnonex.Common
{
    #region Interfaces

    public interface IConfigurationProvider
    {
        ConfigurationSection GetSection(string name);
        bool IsInitialized { get; }
        string ApplicationBasePath { get; }
        bool GetBoolean(string key, bool defaultVal);
        int GetInt(string key, int defaultVal);
        string this[string key] { get; }
    }
    #endregion Interfaces
}
