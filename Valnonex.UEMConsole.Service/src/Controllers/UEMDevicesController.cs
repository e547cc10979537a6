/*
 * Returns UEMDevice records together with a total count, through two endpoints. GetDevices turns
 * the OData options into a where clause, an order, a page index and a page size using
 * UEMDeviceODataMapper. It builds service query options from those values with
 * ODataService.GetQueryOptions, calls Get, and maps the items with the service's Total.
 * GetHybridDevices passes the options straight to GetMerged and maps those items instead. The
 * device service is built from the resolver in the constructor, not injected.
 */
using AutoMapper;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.OData.Extensions;
using System.Web.OData.Query;
using Valnonex.UEMConsole.Service.Models;
using System.Linq;
using Valnonex.UEMConsole.Service.Add;
using Valnonex.UEMConsole.Common.Services;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore;
using Valnonex.UEMConsole.Service.Add.ODataMappers;
using Valnonex.Common;
using Valnonex.Hosting.Contracts;
using Valnonex.Services.Description.Contracts;

namespace Valnonex.UEMConsole.Service.Controllers
{
    /// <summary>
    /// The web API to return result of linq queries to database.
    /// </summary>
    [RoutePrefix("api/UEMDevices")]
    public class UEMDevicesController : ApiController
    {
        private IServiceStoreDeviceService _deviceService;

        /// <summary>
        /// The static constructor runs once before the first instance is created or any static
        /// member is used. It sets up the AutoMapper configuration that both Mapper.Map calls below
        /// depend on.
        /// </summary>
        static UEMDevicesController()
        {
            AutoMapperConfig.Init();
        }
        #region Constructors
        public UEMDevicesController(IDependencyResolver resolver)
        {
            _deviceService = new ServiceStoreDeviceService(resolver);
        }
        #endregion Constructors

        #region Endpoints (public)
        [HttpGet]
        [Route("")]
        [OperationType(OperationType.ServiceStore)]
        [ServiceReturnType(PathToData = "Items", PathToCount = "Total", ReturnCountType = ReturnCountType.Props)]
        /// <summary>
        /// Return list of UEMDevices
        /// </summary>
        /// <param name="options"></param>
        public UEMItemsResponse<UEMDevice> GetDevices(ODataQueryOptions<UEMDevice> options = null)
        {
            var odataMapper = new UEMDeviceODataMapper(options);

            var queryOptions = ODataService.GetQueryOptions(
                odataMapper.WhereClause, odataMapper.OrderBy,
                odataMapper.PagingIndex, odataMapper.PagingSize,
                true, "ID", true);
            
            IEnumerable<UEMDevice> devices = new List<UEMDevice>();
            var queryResponse = _deviceService.Get(queryOptions);
            Mapper.Map(queryResponse.Items, devices);
            return new UEMItemsResponse<UEMDevice>
            {
                Items = devices,
                Total = queryResponse.Total
            };
        }

        [HttpGet]
        [Route("GetHybridDevices")]
        [OperationType(OperationType.ServiceStore)]
        [ServiceReturnType(PathToData = "Items", PathToCount = "Total", ReturnCountType = ReturnCountType.Props)]
        public UEMItemsResponse<UEMDevice> GetHybridDevices(ODataQueryOptions<UEMDevice> options = null)
        {
            IEnumerable<UEMDevice> items = new List<UEMDevice>();
            var domainItems = _deviceService.GetMerged(options);
            Mapper.Map(domainItems, items);

            return new UEMItemsResponse<UEMDevice>
            {
                Items = items,
                Total = options.Request.ODataProperties().TotalCount
            };
        }

        #endregion Endpoints (public)

    }
}
