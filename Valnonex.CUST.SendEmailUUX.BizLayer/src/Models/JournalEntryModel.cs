using System;

namespace Valnonex.CUST.SendEmailUUX.BizLayer.Models
{
    /// <summary>
    /// This class of type <see cref="JournalEntryModel"/> returns information about the journal entry objects.
    /// </summary>
	public class JournalEntryModel
    {
        /// <summary>
        /// Property <see cref="Id"/> returns object ID of the journal entry.
        /// </summary>
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="To"/> returns email
        /// </summary>
        public string To
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="From"/> returns email
        /// </summary>
        public string From
        {
            get;
            set;
        }

        /// <summary>
        ///  property <see cref="Cc"/> returns email
        /// </summary>
        public string Cc
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="Date"/> returns date
        /// </summary>
        public string Date
        {
            get;
            set;
        }

        /// <summary>
        /// property <see cref="Bcc"/> returns email
        /// </summary>
        public string Bcc
        {
            get;
            set;
        }


        /// <summary>
        /// Property <see cref="Content"/> returns journal comments.
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="Subject"/> returns the email's subject
        /// </summary>
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// Property <see cref="ActivityAction"/> returns the SolutionAction this journal is written (email, comment, etc.)
        /// </summary>
        public int ActivityAction
        {
            get;
            set;
        }

    }
}
