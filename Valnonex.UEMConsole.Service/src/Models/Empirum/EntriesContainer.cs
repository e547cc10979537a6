using System.Web;

namespace Valnonex.UEMConsole.Service.Models.Empirum
{
    /// <summary>
    /// Class for passing an entry to web api.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EntriesContainer<T>
    {
        /// <summary>
        /// Entry for add/update/delete. Check actions in each controller for detail information.
        /// </summary>
        public T entry { get; set; }
        public bool SysIsNew { get; set; }
    }
}
