using System;
using System.Drawing;
using System.Linq;

namespace CustomizingInstaller.Helpers
{
    public static class Extensions
    {
        /// <summary> This method returns a version of the original color with added <paramref name="degree"/>.
        /// This is useful if the originial color is too dark, to make it more bright or pastel. </summary>
        public static Color Pastel(this Color color, double degree = .5)
        {
            degree = Math.Min(degree, 1d);
            degree = Math.Max(degree, 0d);

            return Color.FromArgb(color.A,
                (int)Math.Round(color.R + (255 - color.R) * degree),
                (int)Math.Round(color.G + (255 - color.G) * degree),
                (int)Math.Round(color.B + (255 - color.B) * degree));
        }

        /// <summary> Miss CSS! This method return a string suitable for using with an "rgb()" css function. </summary>
        public static string ToCssRgb(this Color color)
            => string.Format("rgb({0},{1},{2})", color.R, color.G, color.B);

        /// <summary> Extesion to join a list of strings, with an empty line option. </summary>
        /// <param name="options">Default is StringSplitOption.None</param>
        public static string Join(this System.Collections.Generic.IEnumerable<string> list, string separator, StringSplitOptions options = StringSplitOptions.None)
            => options == StringSplitOptions.None
                ? string.Join(separator, list)
                : string.Join(separator, list.Where(a => !string.IsNullOrWhiteSpace(a)));
    }
}
