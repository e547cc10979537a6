/*
 * Successful generic result whose Value is always default(T), for example null for reference
 * types; the message is null when omitted.
 */
namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public class SuccessNullOperationResult<T> : SuccessOperationResult<T>
    {
        public SuccessNullOperationResult() : base(default(T), null)
        {
        }

        public SuccessNullOperationResult(string messageArg) : base(default(T), messageArg)
        {
        }
         
    }
}
