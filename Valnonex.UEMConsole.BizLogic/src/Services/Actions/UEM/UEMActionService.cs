/*
 * Stores an action's current state as a single UEMActionDetails row keyed by its operation ID, by
 * deleting any row with that ID and then creating a fresh object of UEMActionDetailsType. Saving
 * the same operation again therefore replaces its row instead of adding one, which is what lets
 * the actions manager save once when the action is queued and again when it ends.
 */
using System;
using update4u.SPS.DataLayer;
using Valnonex.UEMConsole.Contracts.Models.Actions;
using Valnonex.UEMConsole.Contracts.Services.Actions;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// Keeps the details of each action (UEMActionDetails, one row per operation) with its current status.
    /// </summary>
    public class UEMActionService : IUEMActionService
    {
        public const string ClassName = "UEMActionDetails";
        public const string TypeName = "UEMActionDetailsType";

        public void SaveAction(IUEMActionProvider action)
        {
            var classId = SPSDataEngineSchemaReader.ClassGetIDFromName(ClassName);
            var id = action.ActionMetadata.OperationId;
            var now = DateTime.UtcNow;
            // Because the row is recreated on every save, CreatedDate is reset each time and
            // always equals ModifiedDate.
            FragmentRequestBase.SimpleDelete(classId, $"[ID] = '{id}'");
            var details = ObjectBroker.CreateObject(SPSDataEngineSchemaReader.TypeGetIDFromName(TypeName), id);
            // A provider that is not a UEMAction has no readable Status here and is stored as
            // Pending; the enum is stored as its integer value.
            details[ClassName][nameof(ActionDetails.ActionStatus)] = (int)((action as UEMAction)?.Status ?? ActionStatus.Pending);
            details[ClassName][nameof(ActionDetails.ActionContractId)] = action.ActionMetadata.ActionContractId;
            details[ClassName][nameof(ActionDetails.ActionName)] = action.ActionMetadata.OperationName;
            details[ClassName][nameof(ActionDetails.ActionData)] = action.JsonMetadata;
            details[ClassName][nameof(ActionDetails.Active)] = true;
            details[ClassName][nameof(ActionDetails.CreatedDate)] = now;
            details[ClassName][nameof(ActionDetails.ModifiedDate)] = now;
            details.Update();
        }
    }
}
