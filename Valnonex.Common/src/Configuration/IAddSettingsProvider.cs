/*
 * Contract for accepting one setting as a string key and value.
 */
#nullable disable
using System.Configuration;

namespace Valnonex.Common.Configuration
{
    public interface IAddSettingsProvider
    {
        void Add(string key, string value);
    }
}
