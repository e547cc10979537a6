/*
 * Provides per-entity rewrite dictionaries for ODataManager.Transform, plus helpers that swap
 * quoted segments in a URI. Both factories return empty dictionaries, so they trigger no rewrites.
 */
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Common.OData
{
    public class ODataMapping
    {
        const string SL = "%27";
        const string SPACE = "%20";

        public static Dictionary<string, Func<string, string>> DeviceMapping()
        {
            Dictionary<string, Func<string, string>> mapping = new Dictionary<string, Func<string, string>>();
            return mapping;
        }

        public static Dictionary<string, Func<string, string>> AssignmentGroupsMapping()
        {
            Dictionary<string, Func<string, string>> mapping = new Dictionary<string, Func<string, string>>();

            return mapping;
        }

        /// <summary>
        /// Normalizes the uri
        /// </summary>
        /// <param name="uri">non normalized URI</param>
        static string ReplacePart(string uri, string nspace, Func<string, string> parse)
        {
            string result = string.Empty;
            // Loops until nspace no longer occurs, so parse must not return text that contains
            // nspace. For nspace "Dev(" and a segment "Dev(%2742%27", partId is "42", and every
            // copy of that segment becomes parse("42").
            while (true)
            {
                result = GetPart(nspace, uri);
                if (result == null)
                {
                    break;
                }

                string partId = result.Replace(nspace, string.Empty).Replace(SL, string.Empty);
                uri = uri.Replace(result, parse(partId));
            }

            return uri;
        }

        static string GetPart(string snamespace, string uri)
        {
            int start_index = uri.IndexOf(snamespace);

            if (start_index != -1)
            {
                // The segment runs from the namespace to just past the second %27 after it; the
                // URI must contain two %27 after the namespace.
                int secondSingleQoute_index = uri.IndexOf(SL, uri.IndexOf(SL, start_index) + SL.Length);
                int end_index = secondSingleQoute_index + SL.Length;

                string result = uri.Substring(start_index, end_index - start_index);

                return result;
            }

            return null;
        }
    }

}
