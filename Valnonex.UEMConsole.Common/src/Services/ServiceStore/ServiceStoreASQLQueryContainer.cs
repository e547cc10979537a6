/*
 * Holds what one query needs: a base class name, a resolved list of column pairs, an optional
 * where clause, per-column expression parameters and the row mapping delegates. ColumnClause joins
 * the pairs' rendered expressions, and MapRows, MapRow and MapItem convert between DataRow and T
 * through the supplied delegates.
 */
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Valnonex.UEMConsole.Common.Services.ServiceStore
{
    public class ServiceStoreASQLQueryContainer<T>
    {
        #region Properties

        public string BaseClass { get; private set; }
        private IEnumerable<ColumnPair> ColumnDevinitions { get; }
        private Func<DataRow, T> MapFunction { get; }
        private Action<T, DataRow> ReverseMapAction { get; }
        public string WhereClause { get; set; }
        public Dictionary<string, object[]> ParamsForExpressions { get; set; }
        public string ColumnClause
        {
            get
            {
                return GetColumnClause();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves WhereClause, ParamsForExpressions and ReverseMapAction null, so MapItem needs the
        /// other constructor or a reverse map set first.
        /// </summary>
        public ServiceStoreASQLQueryContainer(
            ServiceStoreDataDefinitions baseClassEnumArg,
            IEnumerable<string> columnDefinitionsListArg,
            Func<DataRow, T> mapFunctionArg)
        {
            BaseClass = baseClassEnumArg.ToDescriptionString();
            ColumnDevinitions = ColumnDefinitionsService.GetColumnDefinions(baseClassEnumArg, columnDefinitionsListArg);
            MapFunction = mapFunctionArg;
        }

        public ServiceStoreASQLQueryContainer(
            ServiceStoreDataDefinitions baseClassEnumArg,
            IEnumerable<string> columnDefinitionsListArg,
            Dictionary<string, object[]> paramsForExpressionsArg,
            string whereClauseArg,
            Func<DataRow, T> mapFunctionArg,
            Action<T, DataRow> reverseMapActionArg)
        {
            BaseClass = baseClassEnumArg.ToDescriptionString();
            ColumnDevinitions = ColumnDefinitionsService.GetColumnDefinions(baseClassEnumArg, columnDefinitionsListArg);
            ParamsForExpressions = paramsForExpressionsArg;
            WhereClause = whereClauseArg;
            MapFunction = mapFunctionArg;
            ReverseMapAction = reverseMapActionArg;
        }
        #endregion

        private string GetColumnClause()
        {
            // Looks up parameters by the pair's Name with the dictionary's own comparer. For pairs
            // ID→"ID" and Label→"{0}" with Label→["'x'"], the result is "ID AS ID, 'x' AS Label".
            return string.Join(", ", ColumnDevinitions.Select(x => {
                object[] paramsForExpression = null;
                if (ParamsForExpressions != null && ParamsForExpressions.ContainsKey(x.Name))
                {
                    paramsForExpression = ParamsForExpressions[x.Name];
                }
                return x.GetWholeExpression(paramsForExpression);
            }));
        }

        public IEnumerable<T> MapRows(DataRowCollection rowsCollection)
        {
            // Mapping is deferred: rows are converted only when the result is enumerated, and
            // again on each enumeration.
            return rowsCollection.OfType<DataRow>().Select(row => MapFunction.Invoke(row));
        }

        public T MapRow(DataRow row)
        {
            return MapFunction.Invoke(row);
        }

        public void MapItem(T item, DataRow row)
        {
            ReverseMapAction.Invoke(item, row);
        }
    }
}
