using Valnonex.CUST.SendEmailUUX.BizLayer.Models;
using System;

namespace Valnonex.CUST.SendEmailUUX.BizLayer.Service.Contracts
{
    /// <summary>
    /// This interface <see cref="IJournalService"/> declares the methods offered by the main service class only.
    /// </summary>
    public interface IJournalService
    {
        /// <summary>
        /// This method returns the journal entries of an incident.
        /// </summary>
        /// <param name="incidentObjectId">Object ID of an incidentResult.</param>
        /// <returns>A <see cref="JournalEntryResult"/> object with journal entries. When an error occured, property
        /// error returns the message.</returns>
        JournalEntryResult GetJournalEntries(Guid incidentObjectId);
    }
}
