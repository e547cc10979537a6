// Stand-in for the platform's OData mapping (Valnonex.Services.WebApi.Common.OData), which cannot be
// had here. ODataQueryOptionsMapper<T> turns the $filter of a request into a where-clause of the data
// engine's query language, built from the database expressions that a mapping gives per property,
// and $top/$skip into a page size and page index. Literals are written as quoted query literals.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.OData.Core;
using Microsoft.OData.Core.UriParser.Semantic;
using Microsoft.OData.Core.UriParser.TreeNodeKinds;
using System.Web.OData.Query;
using Valnonex.Hosting.Contracts;

namespace Valnonex.Services.WebApi.Common.OData
{
    /// <summary>
    /// Turns $top into PagingSize and $skip into a whole page number, so $top=20 with $skip=45
    /// gives PagingSize 20 and PagingIndex 45 / 20 = 2, and a missing or zero $top gives size 0 and
    /// index 0. The filter tree is walked recursively: casts are unwrapped, and NOT, AND and OR are
    /// wrapped in parentheses. Comparisons put the column on the left even when the literal was
    /// written first, and contains, startswith and endswith become LIKE patterns. Each column is
    /// the first non-blank DbNameWhereClause whose Name matches the dotted property path. OrderBy
    /// stays null unless a subclass sets it.
    /// </summary>
    public enum ColumnType
    {
        Text,
        Pickup,
        Date
    }

    public class ODataQueryDatabaseMappingProperty
    {
        public string Name { get; set; }
        public string DbNameOrderBy { get; set; }
        public string DbNameWhereClause { get; set; }
        public bool UseInOrderBy { get; set; }
        public ColumnType ColumnType { get; set; }
    }

    public interface IODataQueryOptionsObjectMapping
    {
        string DataDefinitionName { get; }
        ODataQueryDatabaseMappingProperty[] DatabaseMappingProperties { get; }
        ODataQueryDatabaseMappingProperty[] DatabaseMappingRelationProperties { get; }
    }

    public class ODataQueryOptionsMapper<T>
    {
        public ODataQueryOptionsMapper(IDependencyResolver resolver, ODataQueryOptions<T> odataOptions, IODataQueryOptionsObjectMapping mappingOptions)
        {
            OdataOptions = odataOptions;
            MappingOptions = mappingOptions;
            PagingSize = odataOptions?.Top?.Value ?? 0;
            PagingIndex = PagingSize > 0 ? (odataOptions?.Skip?.Value ?? 0) / PagingSize : 0;
            InitWhereClause();
            InitOrderBy();
        }

        public ODataQueryOptions<T> OdataOptions { get; }

        public IODataQueryOptionsObjectMapping MappingOptions { get; }

        public string WhereClause { get; protected set; }

        public string OrderBy { get; protected set; }

        public int PagingIndex { get; protected set; }

        public int PagingSize { get; protected set; }

        protected virtual void InitWhereClause()
        {
            var filter = OdataOptions?.Filter?.FilterClause;
            WhereClause = filter == null ? null : Translate(filter.Expression);
        }

        // The mapping of each model gives its own order.
        protected virtual void InitOrderBy()
        {
        }

        string Translate(SingleValueNode node)
        {
            switch (node)
            {
                case ConvertNode convert:
                    return Translate(convert.Source);
                case UnaryOperatorNode unary when unary.OperatorKind == UnaryOperatorKind.Not:
                    return $"NOT ({Translate(unary.Operand)})";
                case BinaryOperatorNode binary when binary.OperatorKind == BinaryOperatorKind.And || binary.OperatorKind == BinaryOperatorKind.Or:
                    return $"({Translate(binary.Left)}) {binary.OperatorKind.ToString().ToUpperInvariant()} ({Translate(binary.Right)})";
                case BinaryOperatorNode binary:
                    return Compare(binary);
                case SingleValueFunctionCallNode call when call.Parameters.Count() == 2:
                    var arguments = call.Parameters.Cast<SingleValueNode>().ToArray();
                    var column = Column(arguments[0]);
                    var text = ((ConstantNode)Unwrap(arguments[1])).Value as string;
                    switch (call.Name)
                    {
                        case "contains": return $"{column} LIKE {Literal("%" + text + "%")}";
                        case "startswith": return $"{column} LIKE {Literal(text + "%")}";
                        case "endswith": return $"{column} LIKE {Literal("%" + text)}";
                    }
                    break;
            }
            throw new ODataException($"The filter '{OdataOptions.Filter.RawValue}' is not supported.");
        }

        string Compare(BinaryOperatorNode binary)
        {
            var left = Unwrap(binary.Left);
            var right = Unwrap(binary.Right);
            if (left is ConstantNode)
            {
                var swap = left;
                left = right;
                right = swap;
            }
            var column = Column(left);
            var value = (right as ConstantNode)?.Value;
            if (value == null && !(right is ConstantNode)) throw new ODataException($"The filter '{OdataOptions.Filter.RawValue}' is not supported.");
            if (value == null && binary.OperatorKind == BinaryOperatorKind.Equal) return $"{column} IS NULL";
            if (value == null && binary.OperatorKind == BinaryOperatorKind.NotEqual) return $"{column} IS NOT NULL";
            string op;
            switch (binary.OperatorKind)
            {
                case BinaryOperatorKind.Equal: op = "="; break;
                case BinaryOperatorKind.NotEqual: op = "<>"; break;
                case BinaryOperatorKind.GreaterThan: op = ">"; break;
                case BinaryOperatorKind.GreaterThanOrEqual: op = ">="; break;
                case BinaryOperatorKind.LessThan: op = "<"; break;
                case BinaryOperatorKind.LessThanOrEqual: op = "<="; break;
                default: throw new ODataException($"The operator '{binary.OperatorKind}' is not supported.");
            }
            return $"{column} {op} {Literal(value)}";
        }

        static SingleValueNode Unwrap(SingleValueNode node) => node is ConvertNode convert ? Unwrap(convert.Source) : node;

        string Column(SingleValueNode node)
        {
            var name = PropertyPath(Unwrap(node));
            var mapping = (MappingOptions.DatabaseMappingProperties ?? new ODataQueryDatabaseMappingProperty[0])
                .Concat(MappingOptions.DatabaseMappingRelationProperties ?? new ODataQueryDatabaseMappingProperty[0])
                .FirstOrDefault(p => p.Name == name && !string.IsNullOrWhiteSpace(p.DbNameWhereClause));
            if (mapping == null) throw new ODataException($"The property '{name}' cannot be filtered.");
            return $"({mapping.DbNameWhereClause.Trim()})";
        }

        string PropertyPath(SingleValueNode node)
        {
            if (node is SingleValuePropertyAccessNode property)
            {
                var parent = property.Source as SingleValuePropertyAccessNode;
                return parent == null ? property.Property.Name : PropertyPath(parent) + "." + property.Property.Name;
            }
            throw new ODataException($"The filter '{OdataOptions.Filter.RawValue}' is not supported.");
        }

        static string Literal(object value)
        {
            switch (value)
            {
                case string text: return "'" + text.Replace("'", "''") + "'";
                case bool flag: return flag ? "1" : "0";
                case DateTimeOffset date: return "'" + date.UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case DateTime date: return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case Guid id: return "'" + id + "'";
                case IFormattable number: return number.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + value.ToString().Replace("'", "''") + "'";
            }
        }
    }
}
