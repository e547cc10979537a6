/*
 * Converts loose text settings to bool. Null or empty text yields the caller's default, and "0",
 * "off" or "no" in any letter case yield false.
 */
namespace Valnonex.UEMConsole.Common.Add
{
    using System;
    using System.Linq;

    public class FormatHelper
    {
        public static bool StringToBoolean(string str)
        {
            return FormatHelper.StringToBoolean(str, false);
        }

        public static bool StringToBoolean(string str, bool bDefault)
        {
            var falseVals = new[] { "0", "off", "no" };
            if (string.IsNullOrEmpty(str))
            {
                return bDefault;
            }

            if (falseVals.Contains(str, StringComparer.InvariantCultureIgnoreCase))
            {
                return false;
            }

            bool b;
            // Text that bool.TryParse rejects, such as "1", "yes" or "abc", counts as true.
            if (!bool.TryParse(str, out b))
            {
                b = true;
            }

            return b;
        }
    }
}
