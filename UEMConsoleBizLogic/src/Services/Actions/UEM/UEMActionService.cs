using System;
using System.Collections.Generic;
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

        public void SaveAction(IUEMActionProvider action)
        {
            var classId = SPSDataEngineSchemaReader.ClassGetIDFromName(ClassName);
            var id = action.ActionMetadata.OperationId;
            var now = DateTime.UtcNow;
            FragmentRequestBase.SimpleDelete(classId, $"[ID] = '{id}'");
            FragmentRequestBase.SimpleInsert(classId, new Dictionary<string, object>
            {
                ["[ID]"] = id,
                [nameof(ActionDetails.ActionStatus)] = (int)((action as UEMAction)?.Status ?? ActionStatus.Pending),
                [nameof(ActionDetails.ActionContractId)] = action.ActionMetadata.ActionContractId,
                [nameof(ActionDetails.ActionName)] = action.ActionMetadata.OperationName,
                [nameof(ActionDetails.ActionData)] = action.JsonMetadata,
                [nameof(ActionDetails.Active)] = true,
                [nameof(ActionDetails.CreatedDate)] = now,
                [nameof(ActionDetails.ModifiedDate)] = now
            });
        }
    }
}
