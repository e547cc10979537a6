/*
 * Maps an action name to an EmpirumActionType by its description text, builds one action per
 * distinct item ID through the subclass's CreateAction, and passes each to the shared actions
 * manager, which saves and starts it at once. ExecuteAction returns without waiting; WaitingJobs
 * blocks until the listed operations finish. The manager is cast to the concrete
 * UEMActionsManager, so a resolver that returns another implementation makes the constructor throw
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnonex.Common;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Services.Actions;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// Runs a named Empirum action (Activate, Deactivate) on each of the given items, one operation per item.
    /// </summary>
    public abstract class UEMActionsProviderBase : IActionsFactory
    {
        readonly UEMActionsManager _manager;

        protected UEMActionsProviderBase(IDependencyResolver resolver)
        {
            Resolver = resolver;
            _manager = (UEMActionsManager)resolver.GetService(typeof(IUEMActionsManager));
        }

        protected IDependencyResolver Resolver { get; }

        /// <summary>The contract of the asynchronous operations that the actions answer with.</summary>
        protected static Guid ActionContractId { get; } = new Guid(new AsyncOperationResult().AsyncOperationContract);

        /// <summary>
        /// Subclasses look the item up and wrap the Empirum call; when the item is missing they
        /// return an action with no work, which fails with a not-found result when run.
        /// </summary>
        protected abstract IUEMActionProvider CreateAction(EmpirumActionType action, string actionName, Guid id, string additionalParams);

        public bool IsExistAction(string actionName) => Action(actionName) != null;

        /// <summary>
        /// Matches case-insensitively against the trimmed name and skips enum values without a
        /// description, so " activate " finds the value described as Activate; a null or unknown
        /// name gives null, which the nullable cast lets FirstOrDefault return instead of the
        /// enum's default value.
        /// </summary>
        static EmpirumActionType? Action(string actionName) =>
            Enum.GetValues(typeof(EmpirumActionType)).Cast<EmpirumActionType>()
                .Where(a => !string.IsNullOrEmpty(a.ToDescriptionString()))
                .Select(a => (EmpirumActionType?)a)
                .FirstOrDefault(a => string.Equals(a.Value.ToDescriptionString(), actionName?.Trim(), StringComparison.OrdinalIgnoreCase));

        public List<AsyncOperationResult> ExecuteAction(string actionName, Guid[] ids, string additionalParams)
        {
            // An unknown name throws before any action is created or saved.
            var action = Action(actionName) ?? throw new PandoraException($"The action '{actionName}' does not exist.");
            // A null array yields an empty list, and duplicate IDs run once: {a, b, a} gives two
            // operations, in first-seen order.
            return (ids ?? new Guid[0]).Distinct()
                .Select(id => _manager.Execute(CreateAction(action, actionName, id, additionalParams)))
                .ToList();
        }

        public void WaitingJobs(List<AsyncOperationResult> actionSyncOperations) => _manager.Wait(actionSyncOperations);
    }
}
