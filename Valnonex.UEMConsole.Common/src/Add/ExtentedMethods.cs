/*
 * Maps enum members to and from the text of their DescriptionAttribute, read by reflection.
 * ToDescriptionString goes from a value to its description, and ToEnum goes back from a
 * description to the member. Both return an empty result rather than throwing when a value or text
 * has no match. Both reject a non-enum T with ArgumentException at run time, because the struct,
 * IConvertible constraint also admits types such as int.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace Valnonex.UEMConsole.Common.Add
{
    public static class ExtentedMethods
    {
        /// <summary>
        /// Gets the description of the enum value
        /// </summary>
        /// <typeparam name="T">the enum type</typeparam>
        /// <param name="value">the enum value</param>
        /// <returns></returns>
        public static string ToDescriptionString<T>(this T value) where T : struct, IConvertible
        {
            // Converts to the nullable overload so both forms share one path; on this route the
            // value is never null.
            return ToDescriptionString<T>((T?)value);
        }

        public static string ToDescriptionString<T>(this T? value) where T : struct, IConvertible
        {
            Type type = typeof(T);
            if (!type.IsEnum) { throw new ArgumentException("T must be an enumerated type"); }
            else
            {
                if (value == null) return string.Empty;
                // A value that is not a single named member, such as an integer cast to the enum,
                // yields an empty string. Without this check, GetField would be asked for a field
                // that does not exist.
                if (! Enum.IsDefined(typeof(T), value)) return string.Empty;
                var attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                // A member without a DescriptionAttribute also yields an empty string, so callers
                // cannot tell it apart from a null or undefined value.
                return attributes.Length > 0 ? attributes[0].Description : string.Empty;
            }
        }

        /// <summary>
        /// Gets the enum value from a string description of the value passed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T? ToEnum<T>(this string value) where T : struct, IConvertible
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            else
            {
                if (string.IsNullOrEmpty(value))
                    return null;

                // Matching trims both sides and ignores case, and the first field in GetFields
                // order wins. For example, " READY " matches a member described as "Ready". Fields
                // without a DescriptionAttribute are skipped. Text that matches no description
                // returns null, the same as null or empty input.
                foreach (var field in type.GetFields())
                {
                    var descriptionAttribute = 
                        field.CustomAttributes
                        .SingleOrDefault(attr => 
                        attr.AttributeType == typeof(System.ComponentModel.DescriptionAttribute));

                    if (descriptionAttribute != null)
                    {
                        // Reads the text straight from the attribute's first constructor argument
                        // instead of building the attribute instance.
                        var description = descriptionAttribute.ConstructorArguments[0].Value.ToString().Trim().ToLower();

                        if (description != null && description.Equals(value.Trim().ToLower()))
                        {
                            return (T)Enum.Parse(type, field.Name);
                        }
                    }
                }
                return null;
            }
        }
    }
}
