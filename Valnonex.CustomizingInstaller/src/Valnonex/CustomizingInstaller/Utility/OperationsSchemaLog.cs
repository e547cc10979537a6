/*
 * Adapts a leveled logging interface onto the static OperationsLogger. Each Trace, Debug, Info,
 * Warning, Error and Fatal overload forwards the message, and the exception when one is given, to
 * OperationsLogger.EmitLog under OperationsLogger.CurrentLoggingStep. The class keeps no state of
 * its own, so the current step and the debug switch are read from OperationsLogger at the moment
 * of each call. The Is...Enabled properties let callers check a level before building a costly
 * message.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class OperationsSchemaLog
    {
        /// <summary>
        /// Trace is the only pair tagged Origin.Schema. It shares the Debug level with the Debug
        /// methods, so the origin is what separates trace output from Debug output.
        /// </summary>
        public void Trace(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Debug,
                message, null, OperationsLogger.Origin.Schema);
        }

        public void Trace(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Debug,
                message, exception, OperationsLogger.Origin.Schema);
        }

        /// <summary>
        /// Same level as Trace but tagged Origin.Standard. The same holds for every method below.
        /// </summary>
        public void Debug(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Debug,
                message, null, OperationsLogger.Origin.Standard);
        }

        public void Debug(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Debug,
                message, exception, OperationsLogger.Origin.Standard);
        }

        public void Info(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Info,
                message, null, OperationsLogger.Origin.Standard);
        }

        public void Info(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Info,
                message, exception, OperationsLogger.Origin.Standard);
        }
        /// <summary>
        /// The name Warning maps onto OperationsLoggingLevel.Warn.
        /// </summary>
        public void Warning(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Warn,
                message, null, OperationsLogger.Origin.Standard);
        }

        public void Warning(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Warn,
                message, exception, OperationsLogger.Origin.Standard);
        }

        public void Error(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Error,
                message, null, OperationsLogger.Origin.Standard);
        }

        public void Error(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Error,
                message, exception, OperationsLogger.Origin.Standard);
        }

        /// <summary>
        /// Fatal has no level of its own and emits at OperationsLoggingLevel.Error with
        /// Origin.Standard, exactly as Error does. A Fatal entry therefore looks the same as an
        /// Error entry apart from its message and exception.
        /// </summary>
        public void Fatal(string message, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Error,
                message, null, OperationsLogger.Origin.Standard);
        }

        public void Fatal(string message, Exception exception, params object[] arguments)
        {
            OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Error,
                message, exception, OperationsLogger.Origin.Standard);
        }

        /// <summary>
        /// Both properties are expression-bodied, so they re-read OperationsLogger.DebugEnabled on
        /// every access and follow changes made after construction. They agree with Trace and
        /// Debug, which both emit at Debug level.
        /// </summary>
        public bool IsTraceEnabled => OperationsLogger.DebugEnabled;

        public bool IsDebugEnabled => OperationsLogger.DebugEnabled;
        /// <summary>
        /// These are get-only and set to true when the instance is built. Info and higher levels
        /// are therefore always reported as enabled, whatever the logger settings.
        /// </summary>
        public bool IsInfoEnabled { get; } = true;
        public bool IsWarnEnabled { get; } = true;
        public bool IsErrorEnabled { get; } = true;
        public bool IsFatalEnabled { get; } = true;
    }
}
