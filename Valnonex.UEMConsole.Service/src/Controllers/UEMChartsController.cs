/*
 * Serves chart data that counts devices per management system. The device service comes in through
 * the constructor. GetManagmentSystemData passes the OData options to that service's GetMerged and
 * groups the merged items by their ManagementTypeString. It returns one ManagmentSystemChartInfo
 * per distinct string, each holding that string and the number of items that share it.
 */
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models.Chart;
using System.Collections.Generic;
using System.Web.Http;
using System.Linq;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Service.Add.ODataMappers;
using Valnonex.UEMConsole.Common.Services;
using System.Web.OData.Query;
using Valnonex.UEMConsole.Contracts.Services.EWC;
using Valnonex.UEMConsole.BizLogic.Services.EWC;
using System;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore;
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.Services.Description.Contracts;
using Valnonex.UEMConsole.Service.Models;

namespace Valnonex.UEMConsole.Service.Controllers
{

    /// <summary>
    /// The web API to return result of linq queries to database.
    /// </summary>
    [RoutePrefix("api/UEMChart")]
    public class UEMChartsController : ApiController
    {
        private readonly IServiceStoreDeviceService _deviceService;

        #region Constructors
        public UEMChartsController(
            IServiceStoreDeviceService deviceService
            )
        {
            _deviceService = deviceService;
        }
        #endregion Constructors

        #region Endpoints (public)
        [HttpGet]
        [Route("managment_type")]
        [OperationType(OperationType.ServiceStore)]
        [ServiceReturnType(PathToData = "Items", PathToCount = "Total", ReturnCountType = ReturnCountType.Props)]
        public List<ManagmentSystemChartInfo> GetManagmentSystemData(ODataQueryOptions<UEMDevice> options = null)
        {
            var devices = _deviceService.GetMerged(options);
            // Items are grouped by their display string, not by the numeric code. For example,
            // three items with one string and two with another give two entries, with counts 3 and
            // 2. Items whose string is null form their own group under a null key.
            var result = devices.GroupBy(e => e.ManagementTypeString).Select(e => new ManagmentSystemChartInfo()
            {
                ManagmentSystem = e.Key,
                Count = e.Count()
            }).ToList();

            return result;
        }

        #endregion Endpoints (public)
    }
}
