/*
 * Pairs returned items with a Total count held as a long and set separately from Items.
 */
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.Base
{
    public class QueryOptionsResponse<T>
    {
        public IEnumerable<T> Items { get; set; }
        public long Total { get; set; }
    }
}
