/*
 * Links a parent id, held as text, to a list of untyped relation ids.
 */
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Service.Models.Empirum
{
    public class EmpirumRelation
    {
        public string ParentId { get; set; }

        public IEnumerable<object> RelationIds { get; set; }

    }

}
