/*
 * Adds StringBuilder helpers that format text and end it with a newline in one call, plus one that
 * appends several lines at once.
 */
using System;
using System.Text;

namespace Valnonex.UEMConsole.Contracts
{
    public static class Extensions
    {
        /// <summary>
        /// Instance methods win over extensions, so sb.AppendLine("x") still binds to
        /// StringBuilder's own method. This overload is chosen only when format arguments follow:
        /// sb.AppendLine("{0} items", 3) appends "3 items" and a newline.
        /// </summary>
        public static void AppendLine(this StringBuilder sb, string format, params object[] args)

        {

            sb.AppendFormat(format, args);

            sb.AppendLine();

        }

        public static void AppendLine(this StringBuilder sb, IFormatProvider provider, string format, params object[] args)

        {

            sb.AppendFormat(provider, format, args);

            sb.AppendLine();

        }


        /// <summary>
        /// Each string goes through StringBuilder.AppendLine(string) and gets its own terminator;
        /// an empty array appends nothing.
        /// </summary>
        public static void AppendLines(this StringBuilder sb, params string[] args)
        {
            foreach (var message in args)
                sb.AppendLine(message);
        }
    }
}
