/*
 * Plain data holder describing one recorded action: its IDs, integer status, contract ID, name,
 * serialized data, active flag, and creation and modification times.
 */
using System;

namespace Valnonex.UEMConsole.Contracts.Models.Actions
{
    public class ActionDetails
    {
        public Guid UEMActionDetailsId { get; set; }
        /// <summary>
        /// Nullable, unlike the other IDs, so a record can have no group actions ID.
        /// </summary>
        public Guid? GroupActionsId { get; set; }
        public int ActionStatus { get; set; }
        public Guid ActionContractId { get; set; }
        public string ActionName { get; set; }
        public string ActionData { get; set; }
        public bool Active { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
