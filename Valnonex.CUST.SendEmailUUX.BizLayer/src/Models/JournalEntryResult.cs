namespace Valnonex.CUST.SendEmailUUX.BizLayer.Models
{
    /// <summary>
    /// This class of type <see cref="JournalEntryResult"/> returns information about the journal entry objects.
    /// </summary>
    public class JournalEntryResult
    {
        /// <summary>
        /// Property <see cref="error"/> returns error message if there was a problem retrieving the journal entries.
        /// </summary>
        public string error
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="journalEntryModelList"/> returns list of simple journal entry objects with their details.
        /// </summary>
        public JournalEntryModel[] journalEntryModelList
        {
            get;
            set;
        }

    }
}
