using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Service.Models
{
    /// <summary>
    /// Model for returning our items with pagination.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class UEMItemsResponse<T>
    {
        public IEnumerable<T> Items { get; set; }
        public Int64? Total { get; set; }
    }
}
