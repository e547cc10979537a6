/*
 * Describes a database record type made of four fragments. Each property asks the Adapter for the
 * fragment of its class, so the record's data lives in separate fragment tables.
 */
using Valnonex.Persistence.Contracts;

namespace Valnonex.UEMConsole.Contracts.Entities
{
    public class UEMGroupAssignmentType : DbRecord
    {
		#region Interface
		public const string TypeName = "UEMGroupAssignmentType";
		/// <summary>
		/// Has no setter: the fragment instance comes from the Adapter, and values change through
		/// that fragment's own setters.
		/// </summary>
		public virtual UEMGroupAssignmentClass UEMGroupAssignmentClass { get => Adapter.GetFragment<UEMGroupAssignmentClass>(); }
        public virtual UEMGroupEmpirumActionOptions UEMGroupEmpirumActionOptions { get => Adapter.GetFragment<UEMGroupEmpirumActionOptions>(); }
        public virtual UEMGroupDistributionOptions UEMGroupDistributionOptions { get => Adapter.GetFragment<UEMGroupDistributionOptions>(); }
        public virtual UEMGroupRolloutProgressGeneralClass UEMGroupRolloutProgressGeneralClss { get => Adapter.GetFragment<UEMGroupRolloutProgressGeneralClass>(); }
        #endregion
    }
}
