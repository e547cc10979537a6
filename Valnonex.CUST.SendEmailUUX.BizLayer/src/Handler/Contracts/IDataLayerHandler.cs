using Valnonex.CUST.SendEmailUUX.BizLayer.Models;
using System;
using System.Collections.Generic;
using update4u.SPS.DataLayer;

namespace Valnonex.CUST.SendEmailUUX.BizLayer.Handler.Contracts
{
    /// <summary>
    /// This interface <see cref="IDataLayerHandler"/> definces basic management functions to be used to access the DataLayer service.
    /// </summary>
    public interface IDataLayerHandler
    {
        /// <summary>
        /// This method prepares the request to read journal entrie comments.
        /// </summary>
        /// <param name="objectId">Object ID of an incidentResult.</param>
        /// <returns>A <see cref="FragmentRequestBase"/> object to be used for further processing.</returns>
        FragmentRequestBase GetJournalEntries(Guid objectId);

        /// <summary>
        /// This method handles the journal entries.
        /// </summary>
        /// <param name="request">The request <see cref="FragmentRequestBase"/> with the response from the data layer.</param>
        /// <returns>A list containing the journal entries.</returns>
        List<JournalEntryModel> PrepareJournalEntries(FragmentRequestBase request);
    }
}
