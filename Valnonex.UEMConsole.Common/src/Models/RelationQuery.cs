/*
 * Carries the entity class name, object ID and relation name for a relation lookup.
 */
using System;

namespace Valnonex.UEMConsole.Common.Models
{
    public class RelationQuery
    {
        public string EntityClassName { get; set; }
        public Guid ObjectId { get; set; }
        public string RelationName { get; set; }
    }
}
