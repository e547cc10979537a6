/*
 * Contract for Empirum software packages. It combines the software, multi-item and relation
 * services for UEMSoftwareDomain and adds a bulk distribution setting.
 */
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Commands.Software;
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Domain.Models.Empirum.AssignmentGroups;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.Empirum
{
    public interface IEmpirumSoftwareService : ISoftwareService, IMultipleItemsService<UEMSoftwareDomain>, IRelationServiceUnwarranted<UEMSoftwareDomain>
    {
        /// <summary>
        /// One options object is applied to every package given, under the parent identified by
        /// idParent.
        /// </summary>
        void SetDistributionCommand(object idParent, IEnumerable<UEMSoftwareDomain> softwarePackages, DistributionOptionsDomain options);
    }
}
