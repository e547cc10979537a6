/*
 * Turns installer messages into one formatted line per call, appends it to the run's log file and
 * then raises the static Logging event with the step, level and origin. Debug messages are dropped
 * before formatting unless DebugEnabled is set. Helpers that write to the trace listener reach the
 * same path: its writer buffers characters up to a newline and emits each non-empty line as Info
 * under whatever CurrentLoggingStep holds at that moment. All state is static and shared by every
 * caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// The installer's log: each line goes to the Logging event (the main window's log tab) and to
    /// the log file of the run. Debug lines are kept only when DebugEnabled.
    /// </summary>
    public static class OperationsLogger
    {
        public enum Origin
        {
            Standard,
            Schema
        }

        /// <summary>
        /// Message carries the fully formatted line (time, level text, message and exception
        /// message), not the raw message; Exception keeps the original object.
        /// </summary>
        public class LogEventArgs : EventArgs
        {
            public OperationsStep Step { get; }
            public OperationsLoggingLevel Level { get; }
            public Origin Origin { get; }
            public string Message { get; }
            public Exception Exception { get; }

            public LogEventArgs(OperationsStep step, OperationsLoggingLevel level, string message, Exception exception, Origin origin)
            {
                Step = step;
                Level = level;
                Message = message;
                Exception = exception;
                Origin = origin;
            }
        }

        public static event EventHandler<LogEventArgs> Logging;

        public static OperationsStep CurrentLoggingStep { get; set; }

        public static bool DebugEnabled { get; set; }

        public static string LogFile { get; set; }

        public static void EmitLog(OperationsStep step, OperationsLoggingLevel level, string message, Exception exception = null, Origin origin = Origin.Standard)
        {
            if (level == OperationsLoggingLevel.Debug && !DebugEnabled)
                return;
            // Example: an Info message "Copied" at local time 14:05:09 with an exception whose
            // Message is "Denied" becomes "14:05:09 <Info's description>: Copied - Denied".
            var line = $"{DateTime.Now:HH:mm:ss} {level.ToString(EnumStringChoice.Description)}: {message}" + (exception == null ? "" : " - " + exception.Message);
            // Nothing is written while LogFile is null, empty or whitespace, but the event is
            // still raised; a failing append throws before the event fires.
            if (!string.IsNullOrWhiteSpace(LogFile))
                File.AppendAllText(LogFile, line + Environment.NewLine);
            // The sender is null because the class is static.
            Logging?.Invoke(null, new LogEventArgs(step, level, line, exception, origin));
        }

        /// <summary>A trace listener whose lines become Info lines of the current step, for the helpers that write to one.</summary>
        public static TextWriterTraceListener CreateTraceListener() => new TextWriterTraceListener(new LogWriter());

        private class LogWriter : TextWriter
        {
            private readonly StringBuilder _line = new StringBuilder();

            public override Encoding Encoding => Encoding.UTF8;

            /// <summary>
            /// TextWriter's string and array writes route into this single-character write by
            /// default, so all text passes here; a trailing carriage return is trimmed so CRLF and
            /// LF lines match, and blank lines are skipped.
            /// </summary>
            public override void Write(char value)
            {
                if (value == '\n')
                {
                    var text = _line.ToString().TrimEnd('\r');
                    _line.Clear();
                    if (text.Length > 0)
                        EmitLog(CurrentLoggingStep, OperationsLoggingLevel.Info, text);
                }
                else
                {
                    _line.Append(value);
                }
            }
        }
    }
}
