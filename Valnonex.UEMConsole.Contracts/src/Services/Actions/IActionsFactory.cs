/*
 * Contract for running a named action over a set of IDs and getting back async operation results,
 * waiting on those results, and checking whether an action name exists.
 */
using System;
using System.Collections.Generic;
using Valnonex.UEMConsole.Contracts.Models.Actions;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IActionsFactory
    {
        List<AsyncOperationResult> ExecuteAction(string actionName, Guid[] ids, string additionalParams);
        void WaitingJobs(List<AsyncOperationResult> actionSyncOperations);
        bool IsExistAction(string actionName);
    }
}
