/*
 * Static string helpers. They pick the first non-empty or non-blank string, join sequences with
 * optional removal of blanks and invariant-culture formatting of numbers, dates and Guids, and
 * quote joined items. They also take substrings, trim and normalize line breaks without failing on
 * null, and shorten text with an ellipsis. Lists can be joined in Oxford style, and SplitCommand
 * tokenizes a command line. Null text is mostly treated as empty; JoinOxford reuses IsNumber and
 * the IEnumerable<string> Join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Valnonex.CustomizingInstaller.Utility
{
    public static class Strings
    {
        /// <summary>
        /// Coalesce(null, "", "x") gives "x". The W variants also skip whitespace-only items, and
        /// all of them return null when nothing qualifies.
        /// </summary>
        public static string Coalesce(params string[] items)
        {
            return (from c in items where !string.IsNullOrEmpty(c) select c).FirstOrDefault();
        }

        public static string CoalesceW(params string[] items)
        {
            return (from c in items where !string.IsNullOrWhiteSpace(c) select c).FirstOrDefault();
        }

        public static string Coalesce(this IEnumerable<string> items)
        {
            return (from c in items where !string.IsNullOrEmpty(c) select c).FirstOrDefault();
        }

        public static string CoalesceW(this IEnumerable<string> items)
        {
            return (from c in items where !string.IsNullOrWhiteSpace(c) select c).FirstOrDefault();
        }

        /// <summary>
        /// StringSplitOptions.None keeps every item. Any other option drops only null and empty
        /// items, keeping whitespace-only ones, unlike the bool overload below.
        /// </summary>
        public static string Join(string separator, StringSplitOptions options, params string[] s)
        {
            return string.Join(separator, s.Where(v => options == StringSplitOptions.None || !string.IsNullOrEmpty(v)).ToArray());
        }

        /// <summary>
        /// When removeBlankEntries is set, null, empty and whitespace-only items are dropped.
        /// </summary>
        public static string Join(string separator,bool removeBlankEntries, params string[] s)
        {
            return string.Join(separator, s.Where(v => !removeBlankEntries || !string.IsNullOrWhiteSpace(v)).ToArray());
        }

        public static string Join(string separator, params string[] s)
        {
            return string.Join(separator, s);
        }
        
        /// <summary>
        /// Lets callers pass characters as separate arguments. Inside, the call binds to string's
        /// own IndexOfAny(char[]), because instance methods take precedence over extensions, so it
        /// does not recurse.
        /// </summary>
        public static int IndexOfAny(this string value, params char[] anyOf)
        {
            return value.IndexOfAny(anyOf);
        }

        /// <summary>
        /// Null stays null. Both ends are trimmed, then each CRLF, CR or LF becomes one
        /// replacement, with CRLF matched first so a pair is not doubled.
        /// </summary>
        public static string AdjustLineBreaks(string text, string replacement = "\r\n")
        {
            return text == null ? null : Regex.Replace(Trim(text), "\r\n|\r|\n", replacement);
        }

        /// <summary>
        /// Null or empty text, or an index at or past the end, gives "". The length is clipped to
        /// what remains, so ("abcdef", 4, 10) gives "ef".
        /// </summary>
        public static string Substring(string text, int index, int length)
        {
            if (string.IsNullOrEmpty(text) || index >= text.Length)
                return "";
            length = Math.Min(length, text.Length - index);
            return length < 0 ? "" : text.Substring(index, length);
        }

        public static string Substring(string text, int index)
        {
            return string.IsNullOrEmpty(text) || index >= text.Length ? "" : text.Substring(index);
        }

        /// <summary>
        /// Cuts to length - 3 characters plus "...", so ("Installer", 6) gives "Ins...". Text that
        /// already fits, and any length of 3 or less, return the input unchanged.
        /// </summary>
        public static string EllipseString(this string text, int length)
        {
            return length <= 3 || (text ?? "").Length <= length ? text : (Substring(text, 0, length - 3) + "...");
        }

        /// <summary>
        /// With no characters given it trims whitespace. Null becomes "".
        /// </summary>
        public static string Trim(string text, params char[] trimChars)
        {
            return trimChars.Length == 0 ? (text ?? "").Trim() : (text ?? "").Trim(trimChars);
        }

        /// <summary>
        /// Numbers pass through decimal so `format` applies, and other values use Convert.ToString;
        /// both use the invariant culture unless a provider is given. One or two items are joined
        /// by " and ", as in "1 and 2". Three or more become "a, b, and c". A null list gives "".
        /// </summary>
        public static string JoinOxford<T>(this IEnumerable<T> list, string and = "and", string format = null, 
            IFormatProvider provider = null)
        {
            if (list != null)
            {
                List<string> s = list.Select(a =>
                {
                    if (!IsNumber(a))
                        return Convert.ToString(a, provider ?? System.Globalization.CultureInfo.InvariantCulture);
                    Decimal n = Convert.ToDecimal(a);
                    return n.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture);
                }).ToList();
                if (s.Count < 3)
                {
                    return Join((IEnumerable<string>) s, " "+and+" ", StringSplitOptions.None);
                }
                // The last item is prefixed with the word so the comma join places it after the
                // final comma.
                var last = and + " " + s[s.Count-1];
                s[s.Count-1] = last;
                return Join((IEnumerable<string>)s, ", ", StringSplitOptions.None);
            }
            return "";
        }

        /// <summary>
        /// StringSplitOptions.None keeps every item. Any other option drops null, empty and
        /// whitespace-only items.
        /// </summary>
        public static string Join(this IEnumerable<string> list, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return options == StringSplitOptions.None ? string.Join(separator, list) : string.Join(separator, list.Where(a => !string.IsNullOrWhiteSpace(a)));
        }

        /// <summary>
        /// The typed Join overloads format each value with `format` under the invariant culture
        /// unless a provider is given, so output does not depend on the machine's locale. Bytes 10
        /// and 255 with "X2" and "-" give "0A-FF".
        /// </summary>
        public static string Join(this IEnumerable<byte> list, string separator, string format = null, 
            IFormatProvider provider = null)
        {
            return 
                string.Join(separator, 
                    list.Select(a => 
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        public static string Join(this IEnumerable<int> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        public static string Join(this IEnumerable<long> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        public static string Join(this IEnumerable<double> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        public static string Join(this IEnumerable<decimal> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// With no format, dates use the invariant general pattern, such as "01/31/2020 13:05:00",
        /// regardless of the local settings.
        /// </summary>
        public static string Join(this IEnumerable<DateTime> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Format "N" writes each Guid as 32 digits without hyphens; Guid formatting does not
        /// depend on the provider.
        /// </summary>
        public static string Join(this IEnumerable<Guid> list, string separator, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator,
                    list.Select(a =>
                    a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Wraps each item in the quote character without escaping quotes inside it. ["a", "b"]
        /// with ", " and '\'' give "'a', 'b'", and a null item gives "''".
        /// </summary>
        public static string JoinQuoted(this IEnumerable<string> list, string separator, char quote, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator, list.Select(a => quote + a + quote));
        }

        public static string JoinQuoted(this IEnumerable<Guid> list, string separator, char quote, string format = null,
            IFormatProvider provider = null)
        {
            return
                string.Join(separator, list.Select(a => quote + a.ToString(format, provider ?? System.Globalization.CultureInfo.InvariantCulture) + quote));
        }

        /// <summary>
        /// Blank text becomes null; any other text is returned as-is, untrimmed.
        /// </summary>
        public static string EmptyToNull(this string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Only the boxed built-in numeric types count. Null, char and boxed enums give false, and
        /// bool counts only when includeBool is set.
        /// </summary>
        public static bool IsNumber(this object value, bool includeBool = false)
        {
            return value is byte ||
                   value is sbyte ||
                   value is short ||
                   value is ushort ||
                   value is int ||
                   value is uint ||
                   value is long ||
                   value is ulong ||
                   value is float ||
                   value is double ||
                   value is decimal ||
                   (value is bool && includeBool);
        }

        /// <summary>
        /// Splits a command line into arguments on blanks outside double quotes. For example, a "b
        /// c" C:\dir d\"e gives a, b c, C:\dir and d"e. Only the space character separates, so tabs
        /// stay inside arguments.
        /// </summary>
        public static string[] SplitCommand(this string cmd)
        {
            var args = new List<string>();
            var oc = ' ';
            var inString = false;
            var sb = new StringBuilder();
            // oc holds the previous character. A backslash is appended only once the following
            // character shows whether it escapes a quote.
            foreach (var c in cmd)
            {
                // a backslash is kept, unless it escapes a quote
                if (oc == '\\' && c != '"')
                    sb.Append(oc);
                switch (c)
                {
                    // An escaped quote is kept literally. Any other quote only toggles quoting and
                    // is dropped, so ab"c d"e is one argument, abc de.
                    case '"':
                        if (oc == '\\')
                            sb.Append(c);
                        else
                            inString = !inString;
                        break;
                    // A blank outside quotes ends the current argument. Runs of blanks produce no
                    // empty arguments.
                    case ' ':
                        if (inString)
                        {
                            sb.Append(c);
                            break;
                        }
                        if (sb.Length > 0)
                        {
                            args.Add(sb.ToString());
                            sb.Clear();
                        }
                        break;
                    // Held back here; the check at the top of the loop writes it when the next
                    // character is not a quote.
                    case '\\':
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
                oc = c;
            }
            // A backslash at the very end has no following character to flush it, so it is added
            // here.
            if (oc == '\\')
                sb.Append(oc);
            // Adds the last argument. An empty quoted pair "" adds nothing, because it leaves the
            // builder empty.
            if (sb.Length > 0)
                args.Add(sb.ToString());

            return args.ToArray();
        }

        /// <summary>
        /// With no characters given it trims trailing whitespace. Null becomes "".
        /// Extensions.AdjustLineBreaks uses it to keep leading blanks.
        /// </summary>
        public static string TrimEnd(string text, params char[] trimChars)
        {
            return trimChars.Length == 0 ? (text ?? "").TrimEnd() : (text ?? "").TrimEnd(trimChars);
        }
    }
}
