/*
 * An NLog layout renderer, registered as native-process-path, that writes the directory of the
 * running process's main executable wherever a layout uses it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;

namespace Valnonex.Common
{

    /// <summary>
    /// Represents NLog layout renderer, that returns the full path to the directory where the current process is running
    /// </summary>
    [LayoutRenderer("native-process-path")]
    public sealed class ProcessPathLayoutRenderer : LayoutRenderer
    {

        /// <summary>
        /// Internal <see cref="string"/> holder.
        /// </summary>
        readonly Lazy<string> _processPath;

        /// <summary>
        /// Creates new instance of <see cref="ProcessPathLayoutRenderer"/>
        /// </summary>
        public ProcessPathLayoutRenderer()
        {
            // The directory is looked up once, on the first render, and reused afterwards; if
            // MainModule is null, GetDirectoryName receives null and returns null.
            _processPath = new Lazy<string>(() => Path.GetDirectoryName(Process.GetCurrentProcess().MainModule?.FileName));
        }

        /// <summary>
        /// Stores the layout rendered info before sending it to target, i.e.: path to the directory where the current process is running.
        /// </summary>
        /// <param name="builder">
        /// The <see cref="StringBuilder"/> which will build and contain final information about current process directory.
        /// </param>
        /// <param name="logEvent">
        /// Contains info about log entry.
        /// </param>
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // Appending a null string adds nothing, so the field then renders empty.
            builder.Append(_processPath.Value);
        }
    }
}
