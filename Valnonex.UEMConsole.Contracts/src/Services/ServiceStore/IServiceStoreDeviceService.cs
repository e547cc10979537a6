/*
 * Contract for service-store devices. It joins the base, where-expression and query-option
 * services for UEMDeviceDomain.
 */
using System.Collections.Generic;
using System.Web.OData.Query;
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore
{
    public interface IServiceStoreDeviceService : IBaseService<UEMDeviceDomain>, IServiceStoreBaseService<UEMDeviceDomain>, IQueryOptionsService<UEMDeviceDomain>
    {
        /// <summary>
        /// GetMerged is driven by the OData query options passed in.
        /// </summary>
        IEnumerable<UEMDeviceDomain> GetMerged(ODataQueryOptions queryOptions);
    }
}
