/*
 * Logging contract with six severity levels, from Trace to Fatal. Each level has a flag telling
 * whether it is enabled and two methods, one of which also takes an exception. Checking the flag
 * first lets callers skip building costly messages for a level that is switched off.
 */
using System;

namespace Valnonex.Common
{
    public interface ILog
    {
        // Tracing

        bool IsTraceEnabled { get; }
        /// <summary>
        /// The message and its arguments are passed separately, so the implementation decides when
        /// to format them.
        /// </summary>
        void Trace(string message, params object[] arguments);
        void Trace(string message, Exception exception, params object[] arguments);

        // Debugging

        bool IsDebugEnabled { get; }
        void Debug(string message, params object[] arguments);
        void Debug(string message, Exception exception, params object[] arguments);

        // Informational

        bool IsInfoEnabled { get; }
        void Info(string message, params object[] arguments);
        void Info(string message, Exception exception, params object[] arguments);

        // Warning

        bool IsWarnEnabled { get; }
        void Warning(string message, params object[] arguments);
        void Warning(string message, Exception exception, params object[] arguments);

        // Error

        bool IsErrorEnabled { get; }
        void Error(string message, params object[] arguments);
        void Error(string message, Exception exception, params object[] arguments);

        // Fatal

        bool IsFatalEnabled { get; }
        void Fatal(string message, params object[] arguments);
        void Fatal(string message, Exception exception, params object[] arguments);
    }
}
