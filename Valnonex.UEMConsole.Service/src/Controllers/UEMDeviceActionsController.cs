/*
 * Maps POST api/UEMDeviceActions/{actionName} onto the base action flow, binding the body into an
 * ItemIdsContainer of Guids. The constructor builds a UEMDevicesActionsProvider from the resolver
 * and hands it to the base as its factory.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.Actions.UEM;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Service.Models;

namespace Valnonex.UEMConsole.Service.Controllers
{
    [RoutePrefix("api/UEMDeviceActions")]
    public class UEMDeviceActionsController : UEMActionsBaseController
    {
        public UEMDeviceActionsController(
            IDependencyResolver resolver
            )
            : base(new UEMDevicesActionsProvider(resolver))
        {
        }

        /// <summary>
        /// The override only carries the HTTP, route and body-binding attributes and forwards
        /// everything to the base.
        /// </summary>
        [HttpPost]
        [Route("{actionName}")]
        public override IEnumerable<AsyncOperationResult> ActionsEndPoint(
            string actionName,
            [FromBody]ItemIdsContainer<Guid> actionModel
            )
        {
            return base.ActionsEndPoint(actionName, actionModel);
        }
    }
}
