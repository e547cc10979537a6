/*
 * Serves a GET endpoint that returns an incident's journal entries by delegating to a journal
 * service, and turns an empty id or any exception into a result with an error message and an empty
 * entry array.
 */
using System;
using System.Web.Http;
using Valnonex.CUST.SendEmailUUX.BizLayer.Models;
using Valnonex.CUST.SendEmailUUX.BizLayer.Service;
using Valnonex.CUST.SendEmailUUX.BizLayer.Service.Contracts;

namespace Valnonex.CUST.SendEmailUUX.Services.Controllers
{
    [RoutePrefix("api/sendemailwithjournal")]
    public class SendEmailController : ApiController
    {
        /// <summary>
        /// Each controller instance builds its own JournalService.
        /// </summary>
        private readonly IJournalService _journalService =
            new JournalService();

        /// <summary>
        /// This method retrieves all the journal entries 
        /// <param name="incidentobjectId"></param>
        /// </summary>
        [HttpGet, Route("getjournalentries/incidentobjectId/{incidentobjectId}")]
        public JournalEntryResult GetJournal(Guid incidentobjectId)
        {
            try
            {
                // An all-zero Guid is rejected before the service is ever called.
                if (incidentobjectId == Guid.Empty)
                    return new JournalEntryResult() { error = "No incident Object Id", journalEntryModelList = new System.Collections.Generic.List<JournalEntryModel>().ToArray() };

                return _journalService.GetJournalEntries(incidentobjectId);
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown, so callers receive a normal response and must check
                // error to detect failure.
                return new JournalEntryResult() { error = e.Message, journalEntryModelList = new System.Collections.Generic.List<JournalEntryModel>().ToArray() };
            }
        }
    }
}
