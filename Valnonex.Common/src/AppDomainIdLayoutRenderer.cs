/*
 * An NLog layout renderer, registered as app-domain-id, that writes the numeric id of the current
 * app domain into log output.
 */
using System;
using System.Text;
using NLog;
using NLog.LayoutRenderers;

namespace Valnonex.Common
{
    /// <summary>
    /// Represents NLog layout renderer, that returns the current AppDomain's id.
    /// </summary>
    [LayoutRenderer("app-domain-id")]
    public sealed class AppDomainIdLayoutRenderer : LayoutRenderer
    {
        /// <summary>
        /// Stores the layout rendered info before sending it to target, i.e.: current AppDomain's id that produced the log event.
        /// </summary>
        /// <param name="builder">
        /// The <see cref="StringBuilder"/> which will build and contain final information about current AppDomain's id.
        /// </param>
        /// <param name="logEvent">
        /// Contains info about log entry.
        /// </param>
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // The id is read on every render, not cached, so it is that of the domain in which
            // rendering runs.
            builder.Append(AppDomain.CurrentDomain.Id);
        }
    }
}
