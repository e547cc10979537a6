/*
 * Exposes one GET endpoint that returns the log path for a device object, read from the EWC
 * service. The static constructor sets up AutoMapper. The constructor stores the injected Empirum
 * device service and builds an EWCService from the resolver.
 */
using AutoMapper;
using Valnonex.Common;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.EWC;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.EWC;
using Valnonex.UEMConsole.Service.Add;
using Valnonex.UEMConsole.Service.Models.Empirum;
using System;
using System.Net.Http;
using System.Web.Http;

namespace Valnonex.UEMConsole.Service.Controllers
{
    [RoutePrefix("api/UEMEmpirumDevices")]
    public class UEMEmpirumDeviceController : ApiController
    {
        private readonly IEmpirumDeviceService _empirumDeviceService;
        private IEWCService _ewcService;

        static UEMEmpirumDeviceController()
        {
            AutoMapperConfig.Init();
        }

        #region Constructors
        public UEMEmpirumDeviceController(
            IEmpirumDeviceService empirumDeviceService,
            IDependencyResolver resolver
            )
        {
            _empirumDeviceService = empirumDeviceService;
            _ewcService = new EWCService(resolver);
        }
        #endregion Constructors

        #region Endpoints (public)
        [HttpGet]
        [Route("GetLogPath/{deviceObjId}")]
        public string GetLogPath(Guid deviceObjId)
        {
            // The Guid is passed as text in its default "D" format: 32 lowercase hex digits in
            // hyphenated groups of 8-4-4-4-12.
            return _ewcService.GetDeviceLogPath(deviceObjId.ToString());
        }

        #endregion Endpoints (public)
    }
}
