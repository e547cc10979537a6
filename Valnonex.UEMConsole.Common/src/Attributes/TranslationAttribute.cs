using System;
using Valnonex.UEMConsole.Common.Models.Enums;

namespace Valnonex.UEMConsole.Common.Attributes
{
    /// <summary>
    /// Add translation key atribute over the property
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class TranslationAttribute : Attribute
    {
        public TranslationKey TranslationKey { get; private set; }

        /// <summary>
        /// Add translate key
        /// </summary>
        /// <param name="translationKey"></param>
        public TranslationAttribute(TranslationKey translationKey)
        {
            this.TranslationKey = translationKey;
        }
    }
}
