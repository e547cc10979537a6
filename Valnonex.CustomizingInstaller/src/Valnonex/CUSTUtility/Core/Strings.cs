/*
 * Helpers that pick the first usable string from a list or join string arrays, optionally skipping
 * blank entries. Coalesce treats only null and empty as unusable, while CoalesceW also skips
 * whitespace-only strings. Both return null when nothing qualifies.
 */
using System;
using System.Linq;

namespace Valnonex.CUSTUtility.Core
{
    //==============================================================================================================
    /// <summary>
    /// small useful string utilities
    /// </summary>
    public static class Strings
    {
        //--------------------------------------------------------------------------------
        public static string Coalesce(params string[] items)
        {
            // Returns the first entry that is neither null nor empty, e.g. Coalesce(null, "", " ",
            // "x") returns " ".
            return items.FirstOrDefault(c => !String.IsNullOrEmpty(c));
        }
        //--------------------------------------------------------------------------------
        public static string CoalesceW(params string[] items)
        {
            // Whitespace-only entries are skipped too, so the same arguments return "x".
            return items.FirstOrDefault(c => !String.IsNullOrWhiteSpace(c));
        }
        //--------------------------------------------------------------------------------
        public static string Coalesce(this System.Collections.Generic.IEnumerable<string> items)
        {
            return items.FirstOrDefault(c => !String.IsNullOrEmpty(c));
        }
        //--------------------------------------------------------------------------------
        public static string CoalesceW(this System.Collections.Generic.IEnumerable<string> items)
        {
            return items.FirstOrDefault(c => !String.IsNullOrWhiteSpace(c));
        }
        //--------------------------------------------------------------------------------
        public static string Join(string separator, StringSplitOptions options, params string[] s)
        {
            // Any option other than None drops null and empty entries but keeps whitespace-only
            // ones, unlike the bool overload below.
            return String.Join(separator, s.Where(v => options == StringSplitOptions.None || !String.IsNullOrEmpty(v)).ToArray());
        }
        //--------------------------------------------------------------------------------
        public static string Join(string separator, bool removeBlankEntries, params string[] s)
        {
            // When removeBlankEntries is true, whitespace-only entries are dropped as well, e.g.
            // {"a"," ","b"} with "," gives "a,b".
            return String.Join(separator, s.Where(v => !removeBlankEntries || !String.IsNullOrWhiteSpace(v)).ToArray());
        }
        //--------------------------------------------------------------------------------
        public static string Join(string separator, params string[] s)
        {
            // String.Join writes null entries as empty strings, so separators for them still
            // appear.
            return String.Join(separator, s);
        }
        //--------------------------------------------------------------------------------
    }
}
