// Stand-in for the platform's utility classes (update4u.SPS.Utility), which cannot be had here.
// HtmlSanitizer removes script: script, style and embedding elements, on* event attributes and
// javascript:/vbscript: links. (The served HtmlSanitizer package was tried: once it is loaded, the
// Web API self-host under Mono stops answering, so it is not used.)
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace update4u.SPS.Utility
{
    public static class ConvertHelper
    {
        public static int ParseInt(object value) =>
            value == null || value is DBNull ? 0
            : int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0;

        public static string ParseString(object value, string defaultValue) =>
            value == null || value is DBNull ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);

        public static Guid ParseGuid(object value, Guid defaultValue) =>
            Guid.TryParse(ParseString(value, null), out var guid) ? guid : defaultValue;

        public static bool ParseBool(object value, bool defaultValue) =>
            bool.TryParse(ParseString(value, null)?.Trim(), out var flag) ? flag : defaultValue;
    }

    public static class HtmlSanitizer
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
        static readonly Regex Blocks = new Regex(@"<(script|style|iframe|object|embed)\b.*?(</\1\s*>|$)", Options);
        static readonly Regex Tags = new Regex(@"</?(script|style|iframe|object|embed|link|meta|base)\b[^>]*>", Options);
        static readonly Regex Events = new Regex(@"\s+on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", Options);
        static readonly Regex Links = new Regex(@"(href|src|action)\s*=\s*([""']?)\s*(javascript|vbscript):[^""'>\s]*\2", Options);

        public static string SanitizeHtml(string html)
        {
            html = Blocks.Replace(html ?? "", "");
            html = Tags.Replace(html, "");
            html = Events.Replace(html, "");
            return Links.Replace(html, "$1=\"\"");
        }
    }
}

namespace talnerex.SPS.Utility
{
    public static class ConvertHelper
    {
        public static string ParseString(object value, string defaultValue) => update4u.SPS.Utility.ConvertHelper.ParseString(value, defaultValue);

        public static Guid ParseGuid(object value, Guid defaultValue) => update4u.SPS.Utility.ConvertHelper.ParseGuid(value, defaultValue);

        public static bool ParseBool(object value, bool defaultValue) => update4u.SPS.Utility.ConvertHelper.ParseBool(value, defaultValue);
    }
}
