using System.Linq;
using Valnonex.Persistence.Contracts;

namespace Valnonex.UEMConsole.Common.Services
{
    /// <summary>
    /// Builds the query options of the data layer from a mapped OData request.
    /// </summary>
    public static class ODataService
    {
        /// <param name="whereClause">where-clause in the query language of the data engine</param>
        /// <param name="orderBy">comma separated "column ASC|DESC" statements; empty orders by the default column</param>
        /// <param name="pagingIndex">zero based page</param>
        /// <param name="pagingSize">rows per page, 0 for all rows</param>
        /// <param name="unsecure">read without the rights of the user</param>
        /// <param name="defaultOrderColumn">column to order by when no order is given</param>
        /// <param name="defaultAscending">direction of the default order</param>
        public static QueryOptions GetQueryOptions(string whereClause, string orderBy, int pagingIndex, int pagingSize,
            bool unsecure, string defaultOrderColumn, bool defaultAscending)
        {
            var order = (orderBy ?? string.Empty)
                .Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(statement => statement.Trim().Split(' '))
                .Select(parts => new Order
                {
                    Column = parts[0],
                    Type = parts.Length > 1 && parts[parts.Length - 1].ToUpperInvariant() == "DESC" ? OrderType.Descending : OrderType.Ascending
                })
                .ToArray();
            if (order.Length == 0)
            {
                order = new[] { new Order { Column = defaultOrderColumn, Type = defaultAscending ? OrderType.Ascending : OrderType.Descending } };
            }

            return new QueryOptions
            {
                WhereExpression = whereClause,
                OrderBy = order,
                Skip = pagingIndex * pagingSize,
                Top = pagingSize,
                Unsecure = unsecure,
                GetAllCultures = true,
                UseArchive = false
            };
        }
    }
}
