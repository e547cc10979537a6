/*
 * Extension helpers used across the installer. They render enum values as text in the ways
 * EnumStringChoice selects, and parse and format numbers and byte sizes with the invariant culture
 * by default. They also test list membership, return sorted copies, handle null or empty arrays
 * and lists, and trim or split strings. Other helpers compare versions up to a chosen number of
 * parts and map an ExecutableSequence to its OperationsStep. Each method is stateless and stands
 * alone. Line-break handling relies on Strings.TrimEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// Chose how to create a string representation of an enumerated value
    /// or adapt another format.
    /// The names were created in a way to make the source search friendly.
    /// </summary>
    public enum EnumStringChoice
    {
        /// <summary>
        /// Keep the regular ToString() representation.
        /// Useful to choose this choice by a variable.
        /// </summary>
        Standard,

        /// <summary>
        /// Add spaces before uppercase letters.
        /// E.g. "TryParse" becomes "Try Parse". 
        /// Warning: strings with multiple uppercase letters (like "TryParseX")
        /// might result in undesired results.
        /// </summary>
        StandardWithBlanks,

        /// <summary>
        /// Create an invariant culture based string representation.
        /// Only useful for enumerated values with explicitly specified integer constants.
        /// </summary>
        Integer,

        /// <summary>
        /// Includes the "Description" attribute if specified.
        /// </summary>
        Description,

        /// <summary>
        /// Combines the representation of "Integer" and "Description" (if available).
        /// </summary>
        IntegerAndDescription,

        /// <summary>
        /// Combines the representation of "Description" and "Integer".
        /// </summary>
        DescriptionAndInteger
    }

    /// <summary>
    /// Convenience Extensions.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Translates an <see cref="Enum"/> value into a readable string.
        /// </summary>
        public static string ToString(this Enum enumeration, EnumStringChoice choice)
        {
            // The value's name, or its number when the value has no named member. Every choice
            // whose data is missing falls back to this string at the end.
            string svalue = enumeration.ToString();
            // The type code of the enum's underlying integral type. The integer-based choices only
            // handle Int32, the default enum base; byte- or long-based enums fall back to the
            // name.
            TypeCode tc = enumeration.GetTypeCode();

            switch (choice)
            {
                case EnumStringChoice.StandardWithBlanks:
                    {
                        StringBuilder sb = new StringBuilder();
                        // Starting with an uppercase letter means a leading capital gets no blank
                        // in front of it.
                        char lastc = 'A';
                        foreach (char c in svalue)
                        {
                            // A blank goes only before an uppercase letter that follows a
                            // non-uppercase one. "ComplianceRule" becomes "Compliance Rule", while
                            // a run of capitals such as "IISAdmin" stays joined because each
                            // capital follows a capital.
                            if (char.IsUpper(c) && !char.IsUpper(lastc))
                                sb.Append(' ');
                            sb.Append(c);
                            lastc = c;
                        }

                        return sb.ToString();
                    }

                case EnumStringChoice.Integer:
                    {
                        // Convert.ChangeType to Int32 yields the underlying number, so an enum
                        // member declared as 5 renders as "5" regardless of the current culture.
                        if (tc == TypeCode.Int32)
                            return 
                                ((Int32)Convert.ChangeType(enumeration, tc)).
                                ToString(CultureInfo.InvariantCulture);
                    }
                    break;

                case EnumStringChoice.Description:
                    {
                        // Reflection reads the DescriptionAttribute from the enum field whose name
                        // is svalue.
                        object[] descriptions =
                            enumeration.
                            GetType().GetField(svalue).
                            GetCustomAttributes(typeof (DescriptionAttribute), false);

                        // Only exactly one attribute counts; with none, control leaves the switch
                        // and the plain name is returned.
                        if (descriptions.Length == 1)
                        {
                            return ((DescriptionAttribute) descriptions[0]).Description;
                        }
                    }
                    break;

                case EnumStringChoice.IntegerAndDescription:
                // Both combined choices share one path and differ only in the order of the format
                // placeholders.
                case EnumStringChoice.DescriptionAndInteger:
                    {
                        if (tc == TypeCode.Int32)
                        {
                            Int32 intvalue = (Int32)Convert.ChangeType(enumeration, tc);

                            object[] descriptions =
                                enumeration.
                                GetType().GetField(svalue).
                                GetCustomAttributes(typeof(DescriptionAttribute), false);

                            if (descriptions.Length == 1)
                            {
                                // With value 3 and description "Scheduler", IntegerAndDescription
                                // gives "3 - Scheduler" and DescriptionAndInteger gives "Scheduler
                                // - 3".
                                return
                                    string.Format(
                                        choice == EnumStringChoice.IntegerAndDescription ? 
                                        "{0} - {1}" : "{1} - {0}",
                                        intvalue.ToString(CultureInfo.InvariantCulture),
                                        ((DescriptionAttribute)descriptions[0]).Description);
                            }
                        }
                    }
                    break;
            }

            return svalue;
        }

        /// <summary>
        /// Parses with NumberStyles.Integer, which allows surrounding blanks and a leading sign, so
        /// " -7 " gives -7. Null, "abc" or "4.2" give defaultValue instead of throwing. When no
        /// culture is passed, the invariant culture is used.
        /// </summary>
        public static int ToInt(this string value, int defaultValue = 0, CultureInfo culture = null)
        {
            if (culture == null)
                culture = CultureInfo.InvariantCulture;

            int v;
            return Int32.TryParse(value, NumberStyles.Integer, culture, out v) ? v : defaultValue;
        }

        /// <summary>
        /// Copies the arguments into a list and tests with the default equality comparer, so
        /// 3.In(1, 2, 3) is true and a null value matches a null entry.
        /// </summary>
        public static bool In<T>(this T value, params T[] possiblevalues)
        {
            return new List<T>(possiblevalues).Contains(value);
        }

        public static bool In<T>(this T value, IEnumerable<T> possiblevalues)
        {
            return possiblevalues.Contains(value);
        }

        /// <summary>
        /// The string overloads compare with the given StringComparison, so
        /// "w3svc".In(StringComparison.OrdinalIgnoreCase, "W3SVC") is true.
        /// </summary>
        public static bool In(this string value, StringComparison comparison, params string[] possiblevalues)
        {
            return possiblevalues.Any(v => string.Equals(v, value, comparison));
        }

        public static bool In(this string value, StringComparison comparison, IEnumerable<string> possiblevalues)
        {
            return possiblevalues.Any(v => string.Equals(v, value, comparison));
        }
        
        /// <summary>
        /// Divides by the base until the value drops below it, then appends the unit for the number
        /// of divisions. With base 1000, 1500000 becomes 1500, then 1.5, giving "1.5 MB". With base
        /// 1024, 1536 gives "1.5 KB", or "1.5 KiB" for BinaryIec.
        /// </summary>
        public static string ToString(this decimal value, ByteFormat byteFormat, string format = "0.##", 
            IFormatProvider formatProvider = null, string space = " ")
        {
            var binaryPrefices = new[] { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            var iecPrefices = new[] { "B", "KiB", "MiB", "GiB", "TiB", "PiB", "EiB", "ZiB", "YiB" };

            var index = 0;
            var size = value;
            // Only the zero value of ByteFormat selects decimal base 1000; any other value selects
            // 1024.
            var basis = byteFormat == default(ByteFormat) ? 1000 : 1024;

            while (size >= basis && index < 9)
            {
                size /= basis;
                ++index;
            }

            // The default format "0.##" keeps at most two decimals. Only BinaryIec picks the
            // KiB/MiB style suffixes; every other format uses KB/MB.
            return size.ToString(format, formatProvider ?? CultureInfo.InvariantCulture) + space +
                (byteFormat == ByteFormat.BinaryIec ? iecPrefices : binaryPrefices)[index];
        }
        
        /// <summary>
        /// True as soon as one pattern matches the end under the given comparison; an empty pattern
        /// list gives false.
        /// </summary>
        public static bool EndsWithAny(this string value, StringComparison comparison, params string[] pattern)
        {
            return pattern.Any(a => value.EndsWith(a, comparison));
        }
        
        /// <summary>
        /// Each Sorted overload copies the input into a new list and sorts that copy, so the source
        /// sequence keeps its order. List.Sort is not stable, so equal items may swap.
        /// </summary>
        public static List<T> Sorted<T>(this IEnumerable<T> data, Comparison<T> comparison)
        {
            var list = new List<T>(data);
            list.Sort(comparison);
            return list;
        }
        
        /// <summary>
        /// Uses the default comparer, so T must be comparable or List.Sort throws
        /// InvalidOperationException.
        /// </summary>
        public static List<T> Sorted<T>(this IEnumerable<T> data)
        {
            var list = new List<T>(data);
            list.Sort();
            return list;
        }
        
        public static List<T> Sorted<T>(this IEnumerable<T> data, IComparer<T> comparer)
        {
            var list = new List<T>(data);
            list.Sort(comparer);
            return list;
        }
        
        public static bool HasValues<T>(this T[] array)
        {
            return array != null && array.Length > 0;
        }
        
        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array == null || array.Length == 0;
        }
        
        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            return list == null || list.Count == 0;
        }
        
        /// <summary>
        /// Turns a null array into an empty one so callers can enumerate it without a null check.
        /// </summary>
        public static T[] NotNull<T>(this T[] array)
        {
            return array ?? new T[0];
        }
        
        /// <summary>
        /// Scans the whole list before each add, costing linear time per call. Omitting the
        /// comparer uses T's default equality.
        /// </summary>
        public static void AddIfNew<T>(this List<T> values, T value, IEqualityComparer<T> comparer = null)
        {
            if (comparer == null)
                comparer = EqualityComparer<T>.Default;
            if (!values.Any(a => comparer.Equals(a, value)))
                values.Add(value);
        }
        
        /// <summary>
        /// Returns the trimmed text, or null when the input is null, empty or whitespace only.
        /// </summary>
        public static string TrimmedString(this string value)
        {
            var v = value?.Trim() ?? "";
            value = v;
            return string.IsNullOrWhiteSpace(v) ? null : value;
        }
        
        /// <summary>
        /// Null input gives an empty array. Empty entries are removed before trimming, so with ','
        /// the text " a , ,b" gives "a", "" and "b": a blank-only entry survives as an empty
        /// string.
        /// </summary>
        public static string[] SplitTrimmedString(this string value, params char[] separators)
        {
            return (value ?? "").Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
        }
        
        public static int CompareTo(this Version thisVersion, Version version, int significant)
        {
            if (version == null)
                return 1;
            // Clamped to 1..4 so the loop never reads past the four version parts.
            significant = Math.Max(significant, 1);
            significant = Math.Min(significant, 4);
            // Version reports undefined parts as -1. 1.2 therefore compares below 1.2.0 once the
            // Build part is significant.
            var me = new[] { thisVersion.Major, thisVersion.Minor, thisVersion.Build, thisVersion.Revision };
            var ot = new[] { version.Major, version.Minor, version.Build, version.Revision };
            int c = 0;
            // Stops at the first part that differs, and that part's result decides.
            for (var i = 0; i < significant && c == 0; ++i)
                c = me[i].CompareTo(ot[i]);
            return c;
        }
        
        /// <summary>
        /// Counts the defined leading parts: 1.2 gives 2 and 1.2.3 gives 3. The checks run from
        /// Revision up to Minor so the highest undefined part sets the final count.
        /// </summary>
        public static int Significance(this Version thisVersion)
        {
            int s = 4;
            if (thisVersion.Revision < 0)
                s = 3;
            if (thisVersion.Build < 0)
                s = 2;
            if (thisVersion.Minor < 0)
                s = 1;
            return s;
        }

        /// <summary>
        /// Maps each ExecutableSequence member to the OperationsStep where its executables run.
        /// None maps to Start, while Workflow and ComplianceRule map to the publishing steps.
        /// </summary>
        public static OperationsStep ToStep(this ExecutableSequence sequence)
        {
            switch (sequence)
            {
                case ExecutableSequence.None:
                    return OperationsStep.Start;

                case ExecutableSequence.PreSchema:
                    return OperationsStep.ExecutablesPreSchema;

                case ExecutableSequence.PostSchema:
                    return OperationsStep.ExecutablesPostSchema;

                case ExecutableSequence.PreCopy:
                    return OperationsStep.ExecutablesPreCopy;

                case ExecutableSequence.PostCopy:
                    return OperationsStep.ExecutablesPostCopy;

                case ExecutableSequence.PostConfigs:
                    return OperationsStep.ExecutablesPostConfigs;

                case ExecutableSequence.PostInstall:
                    return OperationsStep.ExecutablesPostInstall;

                case ExecutableSequence.Workflow:
                    return OperationsStep.PublishWorkflows;

                case ExecutableSequence.ComplianceRule:
                    return OperationsStep.PublishComplianceRules;

                // A sequence value without a mapping throws, so a new ExecutableSequence member
                // needs a case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(sequence), sequence, null);
            }
        }

        /// <summary>
        /// Null text becomes an empty string. Trailing whitespace is trimmed but leading whitespace
        /// is kept, unlike Strings.AdjustLineBreaks, which trims both ends and returns null for
        /// null.
        /// </summary>
        public static string AdjustLineBreaks(this string text, string replacement = "\r\n")
        {
            // "\r\n" is tried first, so a CRLF pair becomes one replacement instead of two.
            return Regex.Replace(Strings.TrimEnd(text), "\r\n|\r|\n", replacement);
        }

        /// <summary>
        /// A lazy filter: nulls are skipped only when the result is enumerated.
        /// </summary>
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> values)
        {
            return values.Where(a => a != null);
        }
    }
}
