/*
 * Contract for service-store software that adds lookups by where-expression and by group to the
 * shared software services.
 */
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Commands.Software;
using Valnonex.UEMConsole.Domain.Models;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Services.Empirum
{
    public interface IServiceStoreSoftwareService : ISoftwareService, IMultipleItemsService<UEMSoftwareDomain>
    {
        /// <summary>
        /// The where-expression is passed as a raw string.
        /// </summary>
        IEnumerable<UEMSoftwareDomain> GetByWhereExpression(string whereExpression);

        IEnumerable<UEMSoftwareDomain> GetByGroupId(object groupId);
    }
}
