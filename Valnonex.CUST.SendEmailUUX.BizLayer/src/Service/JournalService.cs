using System;
using Valnonex.CUST.SendEmailUUX.BizLayer.Handler;
using Valnonex.CUST.SendEmailUUX.BizLayer.Handler.Contracts;
using Valnonex.CUST.SendEmailUUX.BizLayer.Models;
using Valnonex.CUST.SendEmailUUX.BizLayer.Service.Contracts;
using update4u.SPS.Licensing;

namespace Valnonex.CUST.SendEmailUUX.BizLayer.Service
{
    /// <summary>
    /// This class is an implementation of interface <see cref="IJournalService"/> handling basic service functions.
    /// </summary>
    public class JournalService : IJournalService
    {
        #region Constructor

        /// <summary>
        /// Constructor of class <see cref="JournalService"/>
        /// </summary>
        public JournalService()
            : this(new DataLayerHandler())
        {
        }

        /// <summary>
        /// Constructor of class <see cref="JournalService"/>
        /// </summary>
        /// <param name="dataLayerHandler">Handler used for data layer access.</param>
        public JournalService(IDataLayerHandler dataLayerHandler)
        {
            _dataLayerHandler = dataLayerHandler;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Attribute <see cref="_dataLayerHandler"/> is a handler class with basic objects and methods for data layer access.
        /// </summary>
        public readonly IDataLayerHandler _dataLayerHandler;

        #endregion

        #region Methods

        /// <summary>
        /// This method returns the journal entries of an incident.
        /// </summary>
        /// <param name="incidentObjectId">Object ID of an incidentResult.</param>
        /// <returns>A <see cref="JournalEntryResult"/> object with journal entries. When an error occured, property
        /// error returns the message.</returns>
        public JournalEntryResult GetJournalEntries(Guid incidentObjectId)
        {
            try
            {
                if (!Provider.Instance.IsLicensed("M42MPLActionSendEmail") && !Provider.Instance.IsLicensed("M42MPLActionSendEmailEval30"))
                {
                    return new JournalEntryResult
                    {
                        error = "Contoso CUST Send Email with journal history: There is no valid activation key. Please contact Contoso",
                        journalEntryModelList = new System.Collections.Generic.List<JournalEntryModel>().ToArray()
                    };
                }
                var request = _dataLayerHandler.GetJournalEntries(incidentObjectId);
                var result = _dataLayerHandler.PrepareJournalEntries(request);

                return new JournalEntryResult()
                {
                    error = "",
                    journalEntryModelList = result.ToArray()
                };
            }
            catch (Exception e)
            {
                return new JournalEntryResult()
                {
                    error = e.Message,
                    journalEntryModelList = new System.Collections.Generic.List<JournalEntryModel>().ToArray()
                };
            }

        }



        #endregion
    }
}
