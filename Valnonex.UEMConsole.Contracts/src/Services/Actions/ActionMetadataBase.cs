/*
 * Base metadata for actions. Each instance gets a new random OperationId in the constructor, which
 * callers may replace through the setter.
 */
using System;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public class ActionMetadataBase
    {
        public ActionMetadataBase()
        {
            OperationId = Guid.NewGuid();
        }

        public string OperationName { get; set; }
        public Guid ActionContractId { get; set; }

        public Guid OperationId { get; set; }

        
    }


}
