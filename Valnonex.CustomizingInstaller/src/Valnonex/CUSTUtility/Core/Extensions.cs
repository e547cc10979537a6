/*
 * Static extension helpers for testing whether a value is in a set, lightening a color, formatting
 * colors, joining and sorting string or generic sequences, and turning enum values into text. The
 * methods are independent of one another and share no state. The sorting helpers copy their input
 * into a new list before sorting, so the source sequence keeps its order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Valnonex.CUSTUtility.Core
{

    public static class Extensions
    {
        /// <summary>
        /// Copies the array into a list and uses List.Contains, which compares with the default
        /// equality comparer, so a null value matches a null entry; a null array makes the List
        /// constructor throw ArgumentNullException.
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
        /// Compares with the given StringComparison, e.g.
        /// "abc".In(StringComparison.OrdinalIgnoreCase, "ABC") is true; string.Equals treats two
        /// nulls as equal, so a null value matches a null entry.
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
        /// Moves each of R, G and B toward 255 by the fraction degree and keeps alpha. For example,
        /// R=100 with degree 0.5 gives 100 + 155*0.5 = 177.5, which Math.Round rounds to even,
        /// giving 178.
        /// </summary>
        public static Color Pastel(this Color color, double degree = 0.5)
        {
            // Clamping degree to 0..1 keeps every channel within 0..255, which Color.FromArgb
            // requires; 0 returns the same RGB and 1 gives white.
            degree = Math.Min(degree, 1);
            degree = Math.Max(degree, 0);
            return Color.FromArgb(color.A,
                                  (int) Math.Round(color.R + (255 - color.R) * degree),
                                  (int) Math.Round(color.G + (255 - color.G) * degree),
                                  (int) Math.Round(color.B + (255 - color.B) * degree));
        }

        public static string ToCssRgb(this Color color)
        {
            // Alpha is dropped, so a translucent color renders as opaque in the CSS string.
            return string.Format("rgb({0},{1},{2})", color.R, color.G, color.B);
        }

        public static string Join(this IEnumerable<string> list, string separator,
                                  StringSplitOptions options = StringSplitOptions.None)
        {
            // Any option other than None drops null and whitespace-only entries, e.g. {"a","
            // ","b"} joined with "," gives "a,b" instead of "a, ,b".
            return options == StringSplitOptions.None
                       ? String.Join(separator, list)
                       : String.Join(separator, list.Where(a => !String.IsNullOrWhiteSpace(a)));
        }

        /// <summary>
        /// Each choice falls back to the enum name when it cannot be met. Integer forms apply only
        /// to enums whose underlying type is Int32. Description forms need exactly one
        /// DescriptionAttribute on the matching field. Combined flags or undefined values have no
        /// field of that name, so GetField returns null and the empty array leads to the fallback.
        /// </summary>
        public static string ToString(this Enum enumeration, EnumStringChoice choice)
        {
            var en = enumeration.ToString();
            var tc = enumeration.GetTypeCode();

            switch (choice)
            {
                case EnumStringChoice.Integer:
                    if (tc == TypeCode.Int32)
                    {
                        return ((int) Convert.ChangeType(enumeration, tc)).ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case EnumStringChoice.Description:
                    {
                        object[] o = enumeration.GetType().GetField(en)?.GetCustomAttributes(typeof (DescriptionAttribute), false) ?? new object[0];
                        if (o.Length == 1)
                        {
                            return ((DescriptionAttribute) o[0]).Description;
                        }
                    }
                    break;
                case EnumStringChoice.IntegerAndDescription:
                case EnumStringChoice.DescriptionAndInteger:
                    if (tc == TypeCode.Int32)
                    {
                        var iv = (int) Convert.ChangeType(enumeration, tc);
                        object[] o = enumeration.GetType().GetField(en)?.GetCustomAttributes(typeof (DescriptionAttribute), false) ?? new object[0];
                        if (o.Length == 1)
                        {
                            // With value 3 and description "Red", IntegerAndDescription gives "3 -
                            // Red" and DescriptionAndInteger gives "Red - 3".
                            return string.Format(choice == EnumStringChoice.IntegerAndDescription ? "{0} - {1}" : "{1} - {0}", iv.ToString(CultureInfo.InvariantCulture), ((DescriptionAttribute) o[0]).Description);
                        }
                    }
                    break;
            }

            return en;
        }

        /// <summary>
        /// Uses the default comparer, so T must be comparable or Sort throws
        /// InvalidOperationException; List.Sort is not stable, so equal items may change relative
        /// order.
        /// </summary>
        public static List<T> Sorted<T>(this IEnumerable<T> data)
        {
            List<T> l = new List<T>(data);
            l.Sort();
            return l;
        }

        public static List<T> Sorted<T>(this IEnumerable<T> data, IComparer<T> comparer) {
            List<T> l = new List<T>(data);
            l.Sort(comparer);
            return l;
        }

        public static List<T> Sorted<T>(this IEnumerable<T> data, Comparison<T> comparison) {
            List<T> l = new List<T>(data);
            l.Sort(comparison);
            return l;
        }
    }
}
