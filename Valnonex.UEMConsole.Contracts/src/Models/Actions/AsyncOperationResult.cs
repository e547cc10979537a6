/*
 * Reports an asynchronous operation by ID, name and completion flag. Every new instance starts
 * with the same fixed contract identifier string, set in the constructor.
 */
using System;

namespace Valnonex.UEMConsole.Contracts.Models.Actions
{
    public class AsyncOperationResult
    {
        public AsyncOperationResult()
        {
            AsyncOperationContract = "CBD32A6D-CDFC-45C2-8957-0EB09219E5DD";
        }

        public string AsyncOperationContract { get; set; }
        public Guid OperationId { get; set; }
        public string OperationName { get; set; }
        public bool Completed { get; set; }
    }
}
