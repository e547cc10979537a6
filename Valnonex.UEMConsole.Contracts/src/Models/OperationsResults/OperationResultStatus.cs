/*
 * Statuses a result can report. Success is first, so it is the enum's default value 0.
 */
namespace Valnonex.UEMConsole.Contracts.Models.OperationsResults
{
    public enum OperationResultStatus
    {
        Success,
        Warning,
        Error
    }
}
