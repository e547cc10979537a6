/*
 * Resolves the container's base class to a class ID, loads rows using its column and where
 * clauses, and maps them to T.
 */
using System.Collections.Generic;
using update4u.SPS.DataLayer;

namespace Valnonex.UEMConsole.Common.Services.ServiceStore
{
    public static class ServiceStoreASQLQueryExecutor
    {
        public static IEnumerable<T> Execute<T>(ServiceStoreASQLQueryContainer<T> container)
        {
            var classId = SPSDataEngineSchemaReader.ClassGetIDFromName(container.BaseClass);
            var rowResult = FragmentRequestBase.SimpleLoad(classId, container.ColumnClause, container.WhereClause);
            return container.MapRows(rowResult.Rows);
        }
    }
}
