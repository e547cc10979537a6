/*
 * Contract for service-store assignment groups. It combines the async multi-item and
 * where-expression services for UEMAssignmentGroupDomain. It adds paired assign and unassign
 * operations for devices and software, plus loading a group's devices and clearing its relations.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore
{
    public interface IServiceStoreAssignmentGroupService : IAssignmentGroupService, IMultipleItemsServiceAsync<UEMAssignmentGroupDomain>, IServiceStoreBaseService<UEMAssignmentGroupDomain>
    {
        /// <summary>
        /// Assign and unassign work on a whole set of items for one group per call.
        /// </summary>
        void AssignDevices(UEMAssignmentGroupDomain group, IEnumerable<UEMDeviceDomain> devices);

        void AssignSoftwares(UEMAssignmentGroupDomain group, IEnumerable<UEMSoftwareDomain> devices);

        void UnassignDevices(UEMAssignmentGroupDomain group, IEnumerable<UEMDeviceDomain> devices);

        void UnassignSoftwares(UEMAssignmentGroupDomain group, IEnumerable<UEMSoftwareDomain> devices);
        /// <summary>
        /// LoadDevices and CleanRelations act on the group passed in and return nothing.
        /// </summary>
        void LoadDevices(UEMAssignmentGroupDomain group);
        void CleanRelations(UEMAssignmentGroupDomain group);
    }
}
