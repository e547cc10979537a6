/*
 * Contract for setting up a provider from a connection configuration and its name.
 */
#nullable disable
using System.Configuration;

namespace Valnonex.Common.Configuration
{
    public interface IProviderInitializer
    {
        void Init(ConnectionConfig configuration, string configurationName);
    }
}
