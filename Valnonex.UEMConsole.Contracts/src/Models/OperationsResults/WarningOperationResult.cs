/*
 * Warning results inherit from success results, so a type check for SuccessOperationResult also
 * matches warnings; only OperationResultStatus tells them apart.
 */
namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public class WarningOperationResult : SuccessOperationResult
    {
        public WarningOperationResult(string messageArg) : base(messageArg)
        {
        }

        public override OperationResultStatus OperationResultStatus => OperationResultStatus.Warning;
    }

    public class WarningOperationResult<T> : SuccessOperationResult<T>
    {
        public WarningOperationResult(T value, string messageArg) : base(value, messageArg)
        {
        }

        public override OperationResultStatus OperationResultStatus => OperationResultStatus.Warning;
    }
}
