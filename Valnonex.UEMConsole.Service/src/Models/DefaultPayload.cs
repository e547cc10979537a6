/*
 * Request payload listing groups of object Guids, each group tagged with a type name; Object here
 * means the sibling class, not System.Object.
 */
using System;

namespace Valnonex.UEMConsole.Service.Models
{
    public class DefaultPayload
    {
        public Object[] Objects { get; set; }
    }

    public class Object
    {
        public Guid[] ObjectIds { get; set; }
        public string TypeName { get; set; }
    }
}
