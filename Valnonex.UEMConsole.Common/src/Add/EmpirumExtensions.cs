/*
 * Extension methods that turn a service response carrying failed objects into a single
 * PandoraException. The exception message joins every failure's ErrorMessage, one per line, and a
 * response with no failed objects passes silently. The two overloads are identical apart from the
 * response type they accept, CoreResponse or CoreFilterResponse.
 */
using Valnonex.Common;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using System;
using System.Linq;

namespace Valnonex.UEMConsole.Common.Add
{
    public static class EmpirumExtensions
    {
        /// <summary>
        /// Throws Pandora exceptions if need.
        /// </summary>
        /// <param name="response"></param>
        /// <exception cref="Valnonex.Common.PandoraException"></exception>
        public static void ThrowPandoraExceptionIfNeed(this CoreResponse response)
        {
            // Expects FailedObjects to be non-null. An empty array means success, and the method
            // returns without throwing.
            if(response.FailedObjects.Length > 0)
            {
                var exceptionMessages = string.Join(Environment.NewLine, response.FailedObjects.Select(e => e.ErrorMessage));

                throw new PandoraException(exceptionMessages);
            }
        }

        /// <summary>
        /// Throws Pandora exceptions if need.
        /// </summary>
        /// <param name="response"></param>
        /// <exception cref="Valnonex.Common.PandoraException"></exception>
        public static void ThrowPandoraExceptionIfNeed(this CoreFilterResponse response)
        {
            if (response.FailedObjects.Length > 0)
            {
                // With two failures whose messages are "A" and "B", the exception message is "A",
                // a line break, then "B".
                var exceptionMessages = string.Join(Environment.NewLine, response.FailedObjects.Select(e => e.ErrorMessage));

                throw new PandoraException(exceptionMessages);
            }
        }
    }
}
