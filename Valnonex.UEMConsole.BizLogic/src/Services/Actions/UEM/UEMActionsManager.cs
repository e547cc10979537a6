using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Services.Actions;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// Runs each action as a job of its own, saving its details when it is queued and when it ends.
    /// </summary>
    public class UEMActionsManager : IUEMActionsManager
    {
        readonly IUEMActionService _actionService;
        readonly ConcurrentDictionary<Guid, Task> _jobs = new ConcurrentDictionary<Guid, Task>();

        public UEMActionsManager(IUEMActionService actionService)
        {
            _actionService = actionService;
        }

        public AsyncOperationResult Execute(IUEMActionProvider action)
        {
            _actionService.SaveAction(action);
            _jobs[action.ActionMetadata.OperationId] = Task.Run(() =>
            {
                action.Execute();
                _actionService.SaveAction(action);
            });
            return new AsyncOperationResult { OperationId = action.ActionMetadata.OperationId, OperationName = action.ActionMetadata.OperationName };
        }

        /// <summary>Waits for the jobs of the operations and marks them completed.</summary>
        public void Wait(IEnumerable<AsyncOperationResult> operations)
        {
            foreach (var operation in operations.ToList())
            {
                if (_jobs.TryRemove(operation.OperationId, out var job)) job.Wait();
                operation.Completed = true;
            }
        }
    }
}
