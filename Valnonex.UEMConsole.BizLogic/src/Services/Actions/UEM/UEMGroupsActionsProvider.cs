/*
 * Builds an assignment-group action: queries the group class for the row with the given object ID,
 * reading its ID, name, Empirum ID and status, and wraps an Activate or Deactivate call to the
 * Empirum group service. A missing group leaves the action with no work, so it fails as not found.
 * The group service returns nothing and signals failure by throwing, so this wrapper reports
 * success itself once the call returns, and UEMAction turns a thrown exception into the action's
 * error result.
 */
using System;
using System.Linq;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.Common.Const;
using Valnonex.UEMConsole.Common.Models.Enums.ServiceStore;
using Valnonex.UEMConsole.Common.Services.ServiceStore;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// Empirum actions on assignment groups, given by their object IDs.
    /// </summary>
    public class UEMGroupsActionsProvider : UEMActionsProviderBase
    {
        public UEMGroupsActionsProvider(IDependencyResolver resolver) : base(resolver)
        {
        }

        protected override IUEMActionProvider CreateAction(EmpirumActionType action, string actionName, Guid id, string additionalParams)
        {
            var empirum = (IEmpirumAssignmentGroupActionService)Resolver.GetService(typeof(IEmpirumAssignmentGroupActionService));
            // Name, EmpirumId and Status use as-casts, so a database null or a value of another
            // type becomes null, while the object ID is cast directly; more than one matching row
            // makes SingleOrDefault throw.
            var group = ServiceStoreASQLQueryExecutor.Execute(new ServiceStoreASQLQueryContainer<UEMAssignmentGroupDomain>(
                ServiceStoreDataDefinitions.UEMGroupAssignmentClass,
                new[] { UEMGroupAssignmentClassColumnDefinitions.ObjectID, "Name", "EmpirumId", "Status" },
                row => new UEMAssignmentGroupDomain
                {
                    Id = (Guid)row[UEMGroupAssignmentClassColumnDefinitions.ObjectID],
                    Name = row["Name"] as string,
                    EmpirumId = row["EmpirumId"] as Guid?,
                    Status = row["Status"] as int?
                }) { WhereClause = $"[Expression-ObjectID] = '{id}'" }).SingleOrDefault();
            var metadata = new ActionMetadataAssignmentGroup
            {
                Id = id.ToString(),
                OperationName = actionName,
                ActionContractId = ActionContractId,
                GroupDetails = group,
                AdditionalParams = additionalParams
            };
            // group is null only when no row matched, and then the action has no work.
            return new UEMAction(metadata, metadata.Id, group == null ? null : (Func<BaseOperationResult>)(() =>
            {
                // Every action type other than Activate deactivates the group.
                if (action == EmpirumActionType.Activate) empirum.Activate(group);
                else empirum.Deactivate(group);
                // Success means only that the service call returned without throwing.
                return BaseOperationResult.CreateSuccessResult($"{actionName} of the group {group.Name} was sent to Empirum.");
            }));
        }
    }
}
