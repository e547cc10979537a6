/*
 * Reports whether a named external endpoint can be reached, returning a flag and a message. The
 * name is trimmed and lowercased, and only "empirum" is accepted; for it, IsReachable is read from
 * the injected Empirum endpoint service. Any other name throws a PandoraException inside the try
 * block. The catch turns any exception raised there into a result with IsReachable false and the
 * exception's message. So callers always get a UEMEndpointReachMessage rather than an error
 * response.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Valnonex.Common;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.BizLogic.Services;
using Valnonex.UEMConsole.Common.Managers;
using Valnonex.UEMConsole.Common.Models;
using Valnonex.UEMConsole.Common.Models.Enums;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Service.Add;

namespace Valnonex.UEMConsole.Service.Controllers
{
    [RoutePrefix("api/UEMMetadata")]
    public class UEMMetadataController : ApiController
    {
        private IEmpirumEndpointService _empirumEndpointService;

        static UEMMetadataController()
        {
            AutoMapperConfig.Init();
        }

        #region Constructors
        public UEMMetadataController(IEmpirumEndpointService empirumEndpointService)
        {
            _empirumEndpointService = empirumEndpointService; 
        }
        #endregion Constructors

        #region Endpoints (public)
        [HttpGet]
        [Route("CheckEnpointReach/{endpointName}")]
        public UEMEndpointReachMessage CheckEnpointReach(string endpointName)
        {
            UEMEndpointReachMessage result = null;
            try
            {
                var isReachable = false;
                // Because of the normalisation, a route value such as " Empirum " becomes
                // "empirum" and matches the case below.
                switch (endpointName.Trim().ToLower())
                {
                    case "empirum":
                        isReachable = _empirumEndpointService.IsReachable;
                        break;
                    default:
                        throw new PandoraException(
                            "Argument 'endpointName' has invalid value." +
                            "Use 'Empirum' value for checking empirum endpoint reach.");
                }
                // When the endpoint is reachable the message is the translated success text,
                // otherwise the translated error text. The exception path replaces this with the
                // raw exception message instead.
                result = new UEMEndpointReachMessage()
                {
                    IsReachable = isReachable,
                    Message = isReachable
                        ? TranslationManager.GetTranslation(TranslationKey.UEMWebclient_EmpirumReachSuccess)
                        : TranslationManager.GetTranslation(TranslationKey.UEMWebclient_EmpirumReachError),
                };
            }
            catch (Exception e)
            {
                result = new UEMEndpointReachMessage()
                {
                    IsReachable = false,
                    Message = e.Message
                };
            }
            return result;
        }

        #endregion Endpoints (public)
    }
}
