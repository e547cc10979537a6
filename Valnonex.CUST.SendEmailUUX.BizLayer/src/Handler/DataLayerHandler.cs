using System;
using System.Collections.Generic;
using Valnonex.CUST.SendEmailUUX.BizLayer.Handler.Contracts;
using Valnonex.CUST.SendEmailUUX.BizLayer.Models;
using update4u.SPS.DataLayer;
using update4u.SPS.Utility;
using Valnonex.Contracts.Platform.Journal;

namespace Valnonex.CUST.SendEmailUUX.BizLayer.Handler
{
    /// <summary>
    /// This class <see cref="DataLayerHandler"/> encapsulates basic management functions to be used to access the DataLayer service.
    /// </summary>
    public class DataLayerHandler : IDataLayerHandler
    {
        /// <summary>
        /// This method prepares the request to retrieve the journal entries of an incident.
        /// </summary>
        /// <param name="objectId">Object ID of the incident.</param>
        /// <returns>A <see cref="FragmentRequestBase"/> object to be used for further processing.</returns>
        public FragmentRequestBase GetJournalEntries(Guid objectId)
        {
            var exp = "[Expression-ObjectID] = '" + objectId + "'" + " AND CreatedDate IS NOT NULL";
            exp = exp + " AND ActivityAction in (1, 11, 18, 14)";
            var request = new FragmentRequestBase("SPSActivityClassUnitOfWork", ColumnSelectOption.SelectOption, "ID, Creator, " +
            String.Format("Creator[{0}] As CreatorName, Creator.Photo as CreatorPhoto, Creator.MailAddress as CreatorMailAddress, Creator.Gender as CreatorGender, OriginalSolutionHTML as Comments, ActivityAction, ActivityAction.Image AS EntryImage, SolutionParams, CreatedDate, " +
            "T(SPSCommonClassBase).TypeID as TypeID, [Expression-ObjectID] as ObjID, VisibleInPortal", SPSDataEngineSchemaReader.ClassGetMetaInfo("SPSUserClassBase", "DisplayExpression")), 0, 0, new[] { "CreatedDate", "DESC" })
            {
                Where = exp
            };
            request.Load();

            return request;
        }

        /// <summary>
        /// This methods retrieves the journal entry comments from the query response.
        /// </summary>
        /// <param name="request">A <see cref="FragmentRequestBase"/> object that contains a query response.</param>
        /// <returns>A list of journal entry comments.</returns>
        public List<JournalEntryModel> PrepareJournalEntries(FragmentRequestBase request)
        {

            var result = new List<JournalEntryModel>();

            foreach (System.Data.DataRow dr in request.DataSet.Tables[0].Rows)
            {
                Guid id = (Guid)dr["ID"];
                var solutionParams = dr["SolutionParams"] as string;
                
                var customResult = JournalEntryParameterCollection.Deserialize(solutionParams);
                int activityAction = ConvertHelper.ParseInt(dr["ActivityAction"]);
                
                // Sanitize HTML output
                var content = HtmlSanitizer.SanitizeHtml(dr["Comments"].ToString());
                
                // Get creator attributes
                var creatorName = dr["CreatorName"] as string;
                var creatorMailAddress = dr["CreatorMailAddress"] as string;


                var response = new JournalEntryModel() 
                { 
                    Content = content,
                    Id = id,
                    ActivityAction = activityAction
                };

                if (customResult != null)
                    foreach (var item in customResult)
                    {
                        if (item.Name == "emailSubject") response.Subject = ((JournalEntryParameter)item).Value.ToString();
                        if (item.Name == "emailDate") response.Date = ((JournalEntryParameter)item).Value.ToString();
                        if (item.Name == "emailSender") response.From = ((JournalEntryParameter)item).Value.ToString();
                        if (item.Name == "to" || item.Name == "emails") response.To = ((JournalEntryParameter)item).Value.ToString();
                        if (item.Name == "cc" || item.Name == "ccemails") response.Cc = ((JournalEntryParameter)item).Value.ToString();
                        if (item.Name == "bcc" || item.Name == "bccemails") response.Bcc = ((JournalEntryParameter)item).Value.ToString();
                    }


                if (String.IsNullOrEmpty(response.From))
                    response.From = creatorName + " (" + creatorMailAddress + ")";
                
                if (String.IsNullOrEmpty(response.To))
                    response.To = creatorName + " (" + creatorMailAddress + ")";

                result.Add(response);
            }
            return result;
        }

    }
}
