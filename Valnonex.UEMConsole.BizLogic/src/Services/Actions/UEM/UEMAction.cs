using System;
using Newtonsoft.Json;
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Contracts.Services.Actions;

namespace Valnonex.UEMConsole.BizLogic.Services.Actions.UEM
{
    /// <summary>
    /// One action on one item (device or assignment group): runs the work and keeps its status and result.
    /// </summary>
    public class UEMAction : IUEMActionProvider
    {
        readonly string _itemId;
        readonly Func<BaseOperationResult> _work;

        /// <param name="itemId">the item the action runs on</param>
        /// <param name="work">the action on the item, or null when the item does not exist</param>
        public UEMAction(ActionMetadataBase metadata, string itemId, Func<BaseOperationResult> work)
        {
            ActionMetadata = metadata;
            _itemId = itemId;
            _work = work;
        }

        public ActionMetadataBase ActionMetadata { get; set; }

        public ActionStatus Status { get; private set; } = ActionStatus.Pending;

        public BaseOperationResult Result { get; private set; }

        public string JsonMetadata => JsonConvert.SerializeObject(new
        {
            ActionMetadata.OperationId,
            ActionMetadata.OperationName,
            ItemId = _itemId,
            Status = Status.ToString(),
            Result = Result?.OperationResultStatus.ToString(),
            Result?.Message
        });

        public bool IsRunable() => _work != null;

        public void Execute()
        {
            Status = ActionStatus.Running;
            try
            {
                Result = IsRunable() ? _work() : BaseOperationResult.CreateErrorResult($"The item {_itemId} does not exist.");
            }
            catch (Exception e)
            {
                Result = BaseOperationResult.CreateErrorResult(e);
            }
            Status = Result.OperationResultStatus == OperationResultStatus.Error ? ActionStatus.Failed : ActionStatus.Success;
        }
    }
}
