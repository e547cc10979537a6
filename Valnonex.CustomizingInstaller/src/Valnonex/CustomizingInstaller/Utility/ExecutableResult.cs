/*
 * Extends an executable step with the outcome of running it: the output text, a success flag, any
 * exception and the exit code.
 */
using System;
using Valnonex.CustomizingInstaller.Utility;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class ExecutableResult : Executable
    {
        public string Output { get; set; }

        public bool Return { get; set; }

        public Exception Exception { get; set; }

        public int ExitCode { get; set; }

        public ExecutableResult() {}

        /// <summary>
        /// Copying through the base constructor draws a new Cnt, so the result sorts by its own
        /// creation order rather than by the source step's.
        /// </summary>
        public ExecutableResult(Executable executable) : base(executable.Sequence, executable.Command, executable.Operation, executable.Directory, executable.Arguments)
        {
            PowerShell = executable.PowerShell;
            Name = executable.Name;
        }
    }
}
