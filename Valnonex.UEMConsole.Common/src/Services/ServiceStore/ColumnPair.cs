/*
 * Pairs a column alias with its query expression and renders "expression AS name", filling {n}
 * placeholders when parameters are given.
 */
using System.Linq;

namespace Valnonex.UEMConsole.Common.Services.ServiceStore
{
    public class ColumnPair
    {
        public string Name { get; }
        public string Expression { get; }

        public ColumnPair(string name, string expression)
        {
            Name = name;
            Expression = expression;
        }

        public string GetWholeExpression(object[] paramsForExpression)
        {
            var result = Expression + " AS " + Name;
            if (paramsForExpression != null && paramsForExpression.Count() > 0)
            {
                // Placeholders may sit in either part, e.g. Expression "ISNULL(X,{0})", Name "Y",
                // params [0] gives "ISNULL(X,0) AS Y"; without params the braces stay literal.
                result = string.Format(result, paramsForExpression);
            }

            return result;
        }
    }
}
