/*
 * Tests the send-email service in three ways. Its HTTP endpoint is started on a free port. The
 * handler loads an incident's journal entries from the database. Entry rows, built in memory by
 * Request, are turned into mail entries with sender, recipients, subject and sanitized content.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using update4u.SPS.DataLayer;
using Valnonex.CUST.SendEmailUUX.BizLayer.Handler;
using Xunit;

public class SendEmailTests
{
    static readonly Guid Incident = new Guid("5d0a1c2e-7f3b-4c8d-9e1f-2a3b4c5d6e7f");

    [Fact]
    public void Endpoint_AnswersWithTheActivationKeyError()
    {
        // Port 0 makes the system pick a free port, which is read and then released so the service
        // can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using (Valnonex.CUST.SendEmailUUX.Services.Program.Start(port))
        {
            var result = Get(port, Incident);
            // Without an activation key, the endpoint answers with this error and an empty entry
            // list.
            Assert.StartsWith("Contoso CUST Send Email with journal history: There is no valid activation key.", (string)result["error"]);
            Assert.Empty(result["journalEntryModelList"]);
            // Guid.Empty is refused as no incident id at all.
            Assert.Equal("No incident Object Id", (string)Get(port, Guid.Empty)["error"]);
        }
    }

    static JObject Get(int port, Guid incident) =>
        JObject.Parse(new WebClient().DownloadString($"http://127.0.0.1:{port}/api/sendemailwithjournal/getjournalentries/incidentobjectId/{incident}"));

    [Fact]
    public void GetJournalEntries_LoadsTheIncidentsMailAndCommentEntriesNewestFirst()
    {
        // Two entries of the incident, the newer one first.
        var rows = new DataLayerHandler().GetJournalEntries(Incident).DataSet.Tables[0].Rows.Cast<DataRow>();
        Assert.Equal(new[] { "0a9c4b1e-0002-4d6e-9a51-6b1f1e2c0002", "0a9c4b1e-0001-4d6e-9a51-6b1f1e2c0001" },
            rows.Select(r => r["ID"].ToString()));
    }

    static FragmentRequestBase Request(params (string comments, string parameters)[] entries)
    {
        var table = new DataTable();
        table.Columns.Add("ID", typeof(Guid));
        table.Columns.Add("SolutionParams", typeof(string));
        table.Columns.Add("ActivityAction", typeof(int));
        table.Columns.Add("Comments", typeof(string));
        table.Columns.Add("CreatorName", typeof(string));
        table.Columns.Add("CreatorMailAddress", typeof(string));
        // Each row gets a fresh ID, action 11, and the same creator name and address.
        foreach (var e in entries) table.Rows.Add(Guid.NewGuid(), e.parameters, 11, e.comments, "Meier, Anna", "anna@example.org");
        var request = new FragmentRequestBase("SPSActivityClassUnitOfWork", ColumnSelectOption.SelectOption, "", 0, 0, null) { DataSet = new DataSet() };
        request.DataSet.Tables.Add(table);
        return request;
    }

    [Fact]
    public void PrepareJournalEntries_TakesMailPartsFromParametersOrTheCreator()
    {
        // The first entry's content has an event handler, a script and a javascript link. Its
        // parameters give subject, sender, to and bcc.
        var entries = new DataLayerHandler().PrepareJournalEntries(Request(
            ("<b onclick=\"steal()\">Hi</b><script>alert(1)</script><a href=\"javascript:x()\">x</a>", "[{\"Name\":\"emailSubject\",\"Value\":\"Printer\"},{\"Name\":\"emailSender\",\"Value\":\"sd@example.org\"},{\"Name\":\"to\",\"Value\":\"tom@example.org\"},{\"Name\":\"bccemails\",\"Value\":\"audit@example.org\"}]"),
            ("Called back", null)));

        // Sanitizing drops the handler and the script element and empties the javascript href,
        // keeping the text and the remaining markup.
        Assert.Equal(("Printer", "sd@example.org", "tom@example.org", "audit@example.org", "<b>Hi</b><a href=\"\">x</a>"),
            (entries[0].Subject, entries[0].From, entries[0].To, entries[0].Bcc, entries[0].Content));
        Assert.Equal(11, entries[0].ActivityAction);
        // Without parameters, sender and recipient both become the creator's name followed by the
        // address in parentheses, and the subject stays null.
        Assert.Equal(("Meier, Anna (anna@example.org)", "Meier, Anna (anna@example.org)", null),
            (entries[1].From, entries[1].To, entries[1].Subject));
    }
}
