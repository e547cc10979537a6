/*
 * Names the parts of a database connection string, and the kinds of database in use, with Unknown
 * as the zero default.
 */
#nullable disable

namespace Valnonex.Common.Db
{
    public enum ConnectionStringAttribute
    {
        Server,
        Database,
        IntegratedSecurity,
        Login,
        Password
    }

    public enum DatabaseType
    {
        Unknown=0,
        Main=1,
        History=2,
        Warehouse=3,
        ReferenceCurrentVersion=4,
        ReferenceNewVersion=5,
        Persistence=6,
        Monitoring=7
    }
}
