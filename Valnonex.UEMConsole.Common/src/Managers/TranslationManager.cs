/*
 * Maps TranslationKey values to display strings per Language, and display strings back to keys,
 * using a table that the static constructor fills once. The overloads without a language read the
 * calling thread's CurrentCulture name and turn it into a Language through StringToLanguage.
 * GetTranslation falls back to EngUS when the requested language or key is missing, and throws
 * only if EngUS lacks the key too. GetTranslationKey falls back to EngUS only when the language
 * exists but no text matches, and returns null if EngUS has no match either. Only the private
 * FillTranslation writes to the table, and only during type initialization.
 */
using Valnonex.UEMConsole.Common.Models.Enums;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Linq;

namespace Valnonex.UEMConsole.Common.Managers
{
    public static class TranslationManager
    {
        /// <summary>
        /// Outer key is the language, inner key the translation key. A language appears here only
        /// if at least one FillTranslation call names it, so EngUK has no inner dictionary at all.
        /// </summary>
        private static readonly ConcurrentDictionary<Language, ConcurrentDictionary<TranslationKey, string>> _translations;

        public const Language DefaultLanguage = Language.EngUS;

        /// <summary>
        /// The runtime runs this once, before first use of any member, so every lookup sees the
        /// fully filled table.
        /// </summary>
        static TranslationManager()
        {
            // Must come before FillTranslations, because FillTranslation indexes this dictionary
            // and would hit a null reference otherwise.
            _translations = new ConcurrentDictionary<Language, ConcurrentDictionary<TranslationKey, string>>();
            FillTranslations();
        }

        /// <summary>
        /// Uses CurrentCulture, not CurrentUICulture, so the thread's formatting culture decides
        /// the language.
        /// </summary>
        public static TranslationKey? GetTranslationKey(string text)
        {
            var language = StringToLanguage(Thread.CurrentThread.CurrentCulture.Name);
            return GetTranslationKey(text, language);
        }

        public static TranslationKey? GetTranslationKey(string text, Language language)
        {
            // Lowercasing both this text and each stored value makes the match case-insensitive. A
            // null text throws NullReferenceException here.
            text = text.ToLower();
            ConcurrentDictionary<TranslationKey, string> translations = null;
            // Unlike GetTranslation, a missing language throws instead of falling back. With
            // culture "en-UK", StringToLanguage yields EngUK, which has no entries, so this
            // throws.
            if (!_translations.TryGetValue(language, out translations))
                throw new Exception(string.Format("Translation set {0} not exists", language));

            // Scans every entry of the language. Several keys can share one text: the "User can
            // postpone" message is stored under both
            // EmpirumDistributionOptionRevokeDateIsInThePast and PostponeDateIsExpired. Which of
            // them values[0] holds depends on the dictionary's enumeration order, which is not
            // specified.
            var values = translations.Where(e => e.Value.ToLower().Equals(text)).ToList();
            // Example: GetTranslationKey("server", Language.De) finds nothing, because De has no
            // Server entry. The recursive call then searches EngUS and returns
            // TranslationKey.Server. The recursion is at most one level deep, since the EngUS call
            // cannot recurse again.
            if (values.Count == 0 && language != Language.EngUS)
                return GetTranslationKey(text, Language.EngUS);
            // Null means the text is unknown in both the requested language and EngUS.
            return values.Count == 0 ? null : (TranslationKey?)values[0].Key;
        }

        public static string GetTranslation(TranslationKey key)
        {
            var language = StringToLanguage(Thread.CurrentThread.CurrentCulture.Name);
            return GetTranslation(key, language);
        }

        /// <summary>
        /// Resolves in this order: the requested language's entry, then the EngUS entry, then an
        /// exception. Example: GetTranslation(TranslationKey.Classic, Language.De) finds the De
        /// dictionary without a Classic entry and returns the EngUS text "Classic".
        /// </summary>
        public static string GetTranslation(TranslationKey key, Language language)
        {
            ConcurrentDictionary<TranslationKey, string> translations = null;
            if (_translations.TryGetValue(language, out translations))
            {
                string value = null;
                if (translations.TryGetValue(key, out value))
                    return value;
                else
                {
                    // Throwing when EngUS itself lacks the key stops the fallback from calling
                    // itself forever. Every key without an EngUS entry therefore throws for every
                    // language.
                    if (language == Language.EngUS)
                        throw new Exception(string.Format("Default translation of [{0}] is not set", key));
                    return GetTranslation(key, Language.EngUS);
                }
            }
            else
            {
                // Reached for EngUS only if no EngUS entry was ever filled. Other missing
                // languages, such as EngUK, fall back to EngUS below.
                if (language == Language.EngUS)
                    throw new Exception("Default language is not initialized");
                return GetTranslation(key, Language.EngUS);
            }
        }

        /// <summary>
        /// Only these three exact names are recognised. Names such as "de-AT", "en-GB" or "fr-FR"
        /// fall through to the default and yield EngUS. The null-check of the name is not done
        /// here, so a null string would throw in ToLower.
        /// </summary>
        private static Language StringToLanguage(string str)
        {
            switch (str.ToLower())
            {
                case "en-us": return Language.EngUS;
                case "en-uk": return Language.EngUK;
                case "de-de": return Language.De;
                default: return Language.EngUS;
            }
        }

        /// <summary>
        /// Each call adds or overwrites a single entry, so the repeated Discharged pair simply
        /// writes the same values again. Keys filled only for EngUS, such as Classic or Server,
        /// rely on the fallback in GetTranslation when another language is asked for.
        /// GetTranslationKey does not match German text for those keys.
        /// </summary>
        private static void FillTranslations()
        {
            FillTranslation(TranslationKey.Unknown, Language.EngUS, "Unknown");
            FillTranslation(TranslationKey.Unknown, Language.De, "Unbekannt");

            FillTranslation(TranslationKey.Other, Language.EngUS, "Other");
            FillTranslation(TranslationKey.Other, Language.De, "Andere");

            FillTranslation(TranslationKey.Classic, Language.EngUS, "Classic");

            FillTranslation(TranslationKey.Modern, Language.EngUS, "Modern");

            FillTranslation(TranslationKey.Hybrid, Language.EngUS, "Hybrid");

            FillTranslation(TranslationKey.ServiceStore, Language.EngUS, "ServiceStore");

            FillTranslation(TranslationKey.Corporate, Language.EngUS, "Corporate");
            FillTranslation(TranslationKey.Corporate, Language.De, "Unternehmen");

            FillTranslation(TranslationKey.Personal, Language.EngUS, "Employee");
            FillTranslation(TranslationKey.Personal, Language.De, "Mitarbeiter");

            FillTranslation(TranslationKey.Discharged, Language.EngUS, "Discharged");
            FillTranslation(TranslationKey.Discharged, Language.De, "Ausgemustert");

            FillTranslation(TranslationKey.Disposed, Language.EngUS, "Disposed");
            FillTranslation(TranslationKey.Disposed, Language.De, "Verwertet");

            FillTranslation(TranslationKey.Reserved, Language.EngUS, "Reserved");
            FillTranslation(TranslationKey.Reserved, Language.De, "Reserviert");

            FillTranslation(TranslationKey.Defective, Language.EngUS, "Defective");
            FillTranslation(TranslationKey.Defective, Language.De, "Defekt");

            FillTranslation(TranslationKey.Discharged, Language.EngUS, "Discharged");
            FillTranslation(TranslationKey.Discharged, Language.De, "Ausgemustert");

            FillTranslation(TranslationKey.Scrapped, Language.EngUS, "Scrapped");
            FillTranslation(TranslationKey.Scrapped, Language.De, "Verschrottet");

            FillTranslation(TranslationKey.Active, Language.EngUS, "Active");
            FillTranslation(TranslationKey.Active, Language.De, "Aktiv");

            FillTranslation(TranslationKey.Missing, Language.EngUS, "Missing");
            FillTranslation(TranslationKey.Missing, Language.De, "Vermisst");

            FillTranslation(TranslationKey.Outbound, Language.EngUS, "Outbound");
            FillTranslation(TranslationKey.Outbound, Language.De, "Ausgehend");

            FillTranslation(TranslationKey.EnRoute, Language.EngUS, "EnRoute");
            FillTranslation(TranslationKey.EnRoute, Language.De, "Unterwegs");

            FillTranslation(TranslationKey.Available, Language.EngUS, "Available");
            FillTranslation(TranslationKey.Available, Language.De, "Verfügbar");

            FillTranslation(TranslationKey.Inbound, Language.EngUS, "Inbound");
            FillTranslation(TranslationKey.Inbound, Language.De, "Eingehend");

            FillTranslation(TranslationKey.Undefined, Language.EngUS, "Undefined");
            FillTranslation(TranslationKey.Undefined, Language.De, "Undefiniert");

            FillTranslation(TranslationKey.Server, Language.EngUS, "Server");

            FillTranslation(TranslationKey.DeveloperPC, Language.EngUS, "Developer PC");
            FillTranslation(TranslationKey.DeveloperPC, Language.De, "Entwickler PC");

            FillTranslation(TranslationKey.Notebook, Language.EngUS, "Notebook");

            FillTranslation(TranslationKey.Desktop, Language.EngUS, "Desktop");

            FillTranslation(TranslationKey.VirtualMachine, Language.EngUS, "Virtual machine");
            FillTranslation(TranslationKey.VirtualMachine, Language.De, "Virtuelle Maschine");

            FillTranslation(TranslationKey.TabletPC, Language.EngUS, "Tablet PC");

            FillTranslation(TranslationKey.CellPhone, Language.EngUS, "Cell phone");
            FillTranslation(TranslationKey.CellPhone, Language.De, "Mobilfunkgerät");

            FillTranslation(TranslationKey.Machine, Language.EngUS, "Machine");
            FillTranslation(TranslationKey.Machine, Language.De, "Maschine");

            FillTranslation(TranslationKey.EmpirumEndpointCouldNotBeReached, Language.EngUS,
                "The Empirum server could not be reached. Please check the connection settings.");
            FillTranslation(TranslationKey.EmpirumEndpointCouldNotBeReached, Language.De,
                "Der Empirum Server konnte nicht erreicht werden. Bitte überprüfen Sie die Verbindungseinstellungen.");

            FillTranslation(TranslationKey.EmpirumEndpointCouldBeReached, Language.EngUS,
                "Empirum Endpoint could be reached.");
            FillTranslation(TranslationKey.EmpirumEndpointCouldBeReached, Language.De,
                "Der Empirum Server konnte erreicht werden.");

            FillTranslation(TranslationKey.AssignmentGroupIsExistingError, Language.EngUS,
                "An assignment with this name already exists, please choose a different name.");
            FillTranslation(TranslationKey.AssignmentGroupIsExistingError, Language.De,
                "Eine Zuweisung mit diesem Namen existiert bereits. Bitte wählen Sie einen anderen Namen.");

            FillTranslation(TranslationKey.AssignmentGroupIsNotExistingError, Language.EngUS,
                "This assignment doesn't exist.");
            FillTranslation(TranslationKey.AssignmentGroupIsNotExistingError, Language.De,
                "Diese Zuordnung ist nicht vorhanden.");

            FillTranslation(TranslationKey.EmpirumServerResponseStatusError, Language.EngUS,
                "Unexpected error occured during working with Empirum server.");
            FillTranslation(TranslationKey.EmpirumServerResponseStatusError, Language.De,
                "Unexpected error occured during working with Empirum server.");

            FillTranslation(TranslationKey.EmpirumServerResponseStatusWarning, Language.EngUS,
                "Warning occured during working with Empirum server.");
            FillTranslation(TranslationKey.EmpirumServerResponseStatusWarning, Language.De,
                "Warning error occured during working with Empirum server.");

            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeCountIsLessOrEqualZero, Language.EngUS,
                "Revoke Count is less or equal zero.");
            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeCountIsLessOrEqualZero, Language.De,
                "Revoke Count is less or equal zero.");

            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeDateIsInThePast, Language.EngUS,
                "\"User can postpone\" can only be set for future dates.");
            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeDateIsInThePast, Language.De,
                "\"Verschieben möglich\" kann nur für Termine in der Zukunft verwendet werden.");

            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeCountAndRevokeDateAreNull, Language.EngUS,
                "RevokeCount and RevokeDate are Null.");
            FillTranslation(TranslationKey.EmpirumDistributionOptionRevokeCountAndRevokeDateAreNull, Language.De,
                "RevokeCount and RevokeDate are Null.");

            FillTranslation(TranslationKey.RolloutEndDateLessThanRolloutStartDateError, Language.EngUS,
                "Rollout End Date should be more than Rollout Start Date.");
            FillTranslation(TranslationKey.RolloutEndDateLessThanRolloutStartDateError, Language.De,
                "Das Rollout-Enddatum muss später gewählt werden als das Rollout-Startdatum.");

            FillTranslation(TranslationKey.RolloutStartIsExpired, Language.EngUS,
                "Please enter a valid Rollout Start Date");
            FillTranslation(TranslationKey.RolloutStartIsExpired, Language.De,
                "Bitte wählen Sie ein gültiges Rollout-Start-Datum aus");

            FillTranslation(TranslationKey.RolloutEndIsExpired, Language.EngUS,
                "Please enter a valid Rollout End Date");
            FillTranslation(TranslationKey.RolloutEndIsExpired, Language.De,
                "Bitte wählen Sie ein gültiges Rollout-End-Datum aus");

            FillTranslation(TranslationKey.PostponeDateIsExpired, Language.EngUS,
                "\"User can postpone\" can only be set for future dates.");
            FillTranslation(TranslationKey.PostponeDateIsExpired, Language.De,
                "\"Verschieben möglich\" kann nur für Termine in der Zukunft verwendet werden.");
        }
        
        /// <summary>
        /// Creates a language's inner dictionary on its first entry. The separate check and set are
        /// not one atomic step, but this runs only inside the static constructor. A second call
        /// with the same language and key replaces the earlier value rather than failing.
        /// </summary>
        private static void FillTranslation(TranslationKey key, Language lang, string value)
        {
            if (!_translations.ContainsKey(lang))
                _translations[lang] = new ConcurrentDictionary<TranslationKey, string>();

            _translations[lang][key] = value;
        }
    }
}
