using System;
using System.Web;

namespace Valnonex.UEMConsole.Service.Models
{
    /// <summary>
    /// Class for passing Ids to web api.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ItemIdsContainer<T>
    {
        public T[] Ids { get; set; }

        /// <summary>
        /// Could be some collection or int, Guid. Please convert correctly on server.
        /// </summary>
        public object AdditionalParams { get; set; }
    }
}
