/*
 * Runs a named action over a set of Guid ids by handing both to an injected actions factory, then
 * waits on the jobs it returns before replying. Derived controllers pass their own factory to the
 * constructor and override ActionsEndPoint to add routing attributes, then call back into this
 * base. The static ExecuteAction helper unpacks the request container and turns a null model or
 * null additional params into null arguments. On the same factory it calls ExecuteAction first and
 * WaitingJobs second, passing WaitingJobs the very list it returns.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Service.Models;
using System.Net.Http;
using Valnonex.Services.Description.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.Actions.UEM;
using Valnonex.Hosting.Contracts;

namespace Valnonex.UEMConsole.Service.Controllers
{
    /// <summary>
    /// This controller could be divided to different logic (base controller and other controllers) 
    /// if The ActionsEndPoint method needs to be overriden (i.e. extended) for any specific actions.
    /// </summary>
    public class UEMActionsBaseController : ApiController
    {
        protected IActionsFactory _actionsProvider;

        #region Constructors
        public UEMActionsBaseController(IActionsFactory actionsProvider)
        {
            _actionsProvider = actionsProvider;
        }
        #endregion Constructors

        #region Endpoints (public)
        public virtual IEnumerable<AsyncOperationResult> ActionsEndPoint(
            string actionName,
            ItemIdsContainer<Guid> actionModel
            )
        {
            return ExecuteAction(_actionsProvider, actionName, actionModel);
        }
        #endregion Endpoints (public)

        #region Helpers protected static

        protected static IEnumerable<AsyncOperationResult> ExecuteAction(IActionsFactory actionsProvider, string actionName,
            ItemIdsContainer<Guid> actionModel)
        {
            Guid[] ids = null;
            string textParams = null;
            if (actionModel != null)
            {
                ids = actionModel.Ids;
                if (actionModel.AdditionalParams != null)
                {
                    // AdditionalParams is typed as object, so the factory only ever receives its
                    // ToString text, never the original value.
                    textParams = actionModel.AdditionalParams.ToString();
                }
            }
            List<AsyncOperationResult> result = actionsProvider.ExecuteAction(actionName, ids, textParams);
            // WaitingJobs gets the same list that is returned, so the caller receives the results
            // only after this call has come back.
            actionsProvider.WaitingJobs(result);
            return result;
        }

        #endregion Helpers protected
    }
}
