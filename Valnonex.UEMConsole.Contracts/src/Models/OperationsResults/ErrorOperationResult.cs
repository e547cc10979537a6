/*
 * Error results in plain and generic forms. Both report OperationResultStatus.Error and accept
 * either a message or an exception; the generic form leaves Value at default(T).
 */
using System;

namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public class ErrorOperationResult : BaseOperationResult
    {

        public ErrorOperationResult(string messageArg) : base(messageArg)
        {
        }

        public ErrorOperationResult(Exception exception) : base(exception)
        {
        }

        public override OperationResultStatus OperationResultStatus { get { return OperationResultStatus.Error; } }
    }

    public class ErrorOperationResult<T> : BaseOperationResult<T>
    {
        public ErrorOperationResult(string messageArg) : base(messageArg)
        {
        }

        public ErrorOperationResult(Exception exception) : base(exception)
        {
        }

        public override OperationResultStatus OperationResultStatus { get { return OperationResultStatus.Error; } }
    }
}
