/*
 * Argument checks used at the start of public members; each returns the checked value.
 */
#nullable disable
using System;

namespace Valnonex.Common
{
    public static class Guard
    {
        public static T NullArgument<T>(T value, string name, bool allowEmpty = true) where T : class
        {
            if (value == null)
                throw new ArgumentNullException(name);
            if (!allowEmpty && value is string text && text.Length == 0)
                throw new ArgumentException("The value must not be empty.", name);
            return value;
        }
    }
}
