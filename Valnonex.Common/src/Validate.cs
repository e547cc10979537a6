/*
 * Checks strings against fixed patterns for database names, paths, file names and e-mail
 * addresses, and checks host names through Uri.CheckHostName. The patterns are compiled once into
 * static fields; the regex-based checks throw ArgumentNullException for null input and reject the
 * empty string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Valnonex.Common
{
    /// <summary>
    /// The collection of methods for validating string values.
    /// </summary>
    public static class Validate
    {
        /// <summary>
        /// A letter or underscore first, then letters, digits, underscores or spaces: "Sales_01"
        /// passes, "01Sales" and "Sales-DB" fail.
        /// </summary>
        static readonly Regex DbNameRegex = new Regex(@"^[A-Za-z_][A-Za-z0-9_ ]*$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Builds a negated character class from the platform's invalid path characters, each
        /// escaped so regex-special characters are taken literally; only the absence of those
        /// characters is checked, not the structure of the path.
        /// </summary>
        static readonly Regex PathRegex = new Regex(@"^[^" +
                string.Join("", Array.ConvertAll(System.IO.Path.GetInvalidPathChars(),
                    x => Regex.Escape(x.ToString(CultureInfo.InvariantCulture))))
                + @"]+$",
            RegexOptions.Compiled);

        /// <summary>
        /// The invalid file-name characters include both directory separators, so a string holding
        /// a path such as "dir\a.txt" fails.
        /// </summary>
        static readonly Regex FilenameRegex = new Regex(@"^[^" +
                string.Join("", Array.ConvertAll(System.IO.Path.GetInvalidFileNameChars(),
                    x => Regex.Escape(x.ToString(CultureInfo.InvariantCulture))))
                + @"]+$",
            RegexOptions.Compiled);

        static readonly Regex EmailRegex = new Regex(@"^[^<>\s\@]+(\@[^<>\s\@]+(\.[^<>\s\@]+)+)$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Determines whether the string is a valid database name.
        /// </summary>
        public static bool DatabaseName(string value) => DbNameRegex.IsMatch(value);

        /// <summary>
        /// Determines whether the string is a valid path.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        public static bool Path(string value) => PathRegex.IsMatch(value);

        /// <summary>
        /// Determines whether the string is a valid filename.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        public static bool Filename(string value) => FilenameRegex.IsMatch(value);

        /// <summary>
        /// Determines whether the string is a valid email.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        public static bool Email(string value) => EmailRegex.IsMatch(value);

        /// <summary>
        /// Determines whether the <see cref="Uri.Host"/> is a valid hostname.
        /// </summary>
        public static bool Hostname(Uri uri) => Uri.CheckHostName(uri.Host) != UriHostNameType.Unknown;

        /// <summary>
        /// Determines whether the string is a valid <see cref="Uri.Host"/>.
        /// </summary>
        public static bool Hostname(string hostname) => Uri.CheckHostName(hostname) != UriHostNameType.Unknown;
    }
}
