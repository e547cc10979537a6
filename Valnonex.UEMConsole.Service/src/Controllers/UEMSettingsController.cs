/*
 * Exposes one GET endpoint that returns the build date as the console's version string, for
 * example a four-digit year, two-digit month and two-digit day joined by hyphens.
 */
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.Common;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.EWC;
using System.Web.Http;

namespace Valnonex.UEMConsole.Service.Controllers
{
    [RoutePrefix("api/UEMSettings")]
    public class UEMSettingsController : ApiController
    {
        private IDependencyResolver _resolver;

        #region Constructors
        public UEMSettingsController(IDependencyResolver resolver)
        {
            _resolver = resolver;
        }
        #endregion Constructors

        #region Endpoints (public)
        [HttpGet]
        [Route("GetUEMConsoleVersion")]
        public string GetUEMConsoleVersion()
        {
            // The date is taken from BuildDateUtc, so it is the UTC build date and does not change
            // with the server's local time zone.
            return BuildInfo.BuildDateUtc.ToString("yyyy-MM-dd");
        }

        #endregion Endpoints (public)
    }
}
