/*
 * Turns enum values and a few fixed strings into display text through TranslationManager, and
 * turns display text back into enum values. Each enum member carries a TranslationAttribute whose
 * TranslationKey is looked up. The non-nullable Translate wraps its value and hands it to the
 * nullable overload, so both take the same lookup path.
 */
namespace Valnonex.UEMConsole.Common.Add
{
    using System;
    using System.Linq;
    using Valnonex.UEMConsole.Common.Attributes;
    using Valnonex.UEMConsole.Common.Managers;
    using Valnonex.UEMConsole.Common.Models.Enums;

    public static class TranslationExtentions
    {
        public static string Translate<T>(this T value)
            where T : struct, IConvertible
        {
            var extended = new T?(value);
            return extended.Translate<T>();
        }

        public static string TranslateOSVersion(this string osVersion)
        {
            // Only "unknown" and "other", in any letter case, are replaced; any other string, and
            // null, come back unchanged.
            if (osVersion?.ToLower() == "unknown")
            {
                return TranslationManager.GetTranslation(TranslationKey.Unknown);
            }

            if (osVersion?.ToLower() == "other")
            {
                return TranslationManager.GetTranslation(TranslationKey.Other);
            }

            return osVersion;
        }
        /// <summary>
        /// Same rule as TranslateOSVersion, applied to platform names.
        /// </summary>
        public static string TranslateOSPlatform(this string platform)
        {
            if (platform?.ToLower() == "unknown")
            {
                return TranslationManager.GetTranslation(TranslationKey.Unknown);
            }

            if (platform?.ToLower() == "other")
            {
                return TranslationManager.GetTranslation(TranslationKey.Other);
            }

            return platform;
        }


        /// <summary>
        /// Reverse lookup compares the value, ignoring case, with the current translation of each
        /// member's key and returns the first match. Empty input or no match gives null.
        /// </summary>
        public static T? TranslationToEnum<T>(this string value)
            where T : struct, IConvertible
        {
            var type = typeof(T);
            if (type.IsEnum == false)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            foreach (var field in type.GetFields())
            {
                var attribute = field.CustomAttributes.SingleOrDefault(attr => attr.AttributeType == typeof(TranslationAttribute));
                if (attribute != null)
                {
                    // The key is read from the attribute's first constructor argument.
                    var translationKey = (TranslationKey)attribute.ConstructorArguments[0].Value;
                    if (value.ToLower().Equals(TranslationManager.GetTranslation(translationKey).ToLower()))
                    {
                        return (T)Enum.Parse(type, field.Name);
                    }
                }
            }

            return null;
        }

        public static string Translate<T>(this T? value)
            where T : struct, IConvertible
        {
            var type = typeof(T);
            if (type.IsEnum == false)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            if (value.HasValue == false)
            {
                return string.Empty;
            }

            // Undefined numeric values, such as combined flags or out-of-range casts, return empty
            // before the field lookup below can come back null.
            if (Enum.IsDefined(typeof(T), value) == false)
            {
                return string.Empty;
            }

            // Boxing the nullable makes GetType return T itself. ToString gives the member name
            // that finds the field, and only the first attribute is used.
            var attributes = (TranslationAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(TranslationAttribute), false);
            if (attributes.Length == 0)
            {
                return string.Empty;
            }

            return TranslationManager.GetTranslation(attributes[0].TranslationKey);
        }
    }
}
