/*
 * Kinds of connection a configuration can use, with None as the zero default.
 */
#nullable disable
using System.Configuration;

namespace Valnonex.Common.Configuration
{
    public enum ConnectionType
    {
        None = 0,
        DirectDb = 1,
        RestApi = 2,
        Custom = 3
    }
}
