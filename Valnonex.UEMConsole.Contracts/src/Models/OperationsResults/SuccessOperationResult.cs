/*
 * Success results in plain and generic forms. Warning results derive from these and override only
 * the status.
 */
namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public class SuccessOperationResult : BaseOperationResult
    {
        /// <summary>
        /// Stores an empty string as the message, whereas the generic value-only constructor stores
        /// null.
        /// </summary>
        public SuccessOperationResult() : base(string.Empty)
        {
        }

        public SuccessOperationResult(string messageArg) : base(messageArg)
        {
        }

        public override OperationResultStatus OperationResultStatus => OperationResultStatus.Success;

    }

    public class SuccessOperationResult<T> : BaseOperationResult<T>
    {
        /// <summary>
        /// Stores a null message; Message then returns null, since these constructors never set an
        /// exception.
        /// </summary>
        public SuccessOperationResult(T valueArg) : base(valueArg, null)
        {
        }

        public SuccessOperationResult(T valueArg, string messageArg) : base(valueArg, messageArg)
        {
        }

        public override OperationResultStatus OperationResultStatus => OperationResultStatus.Success;
    }
}
