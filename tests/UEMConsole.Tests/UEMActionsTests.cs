/*
 * Posts device and group actions to the self-hosted service and reads each resulting operation's
 * outcome from UEMActionDetails. The server launched by StandIn.Start is killed once the responses
 * are in, and in one case so that it can no longer be reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using update4u.SPS.DataLayer;
using Xunit;

// Empirum actions through the self-host against the Empirum stand-in, which knows the clients 101, 102 and 105
// and the Empirum groups of the assignment groups 1 and 2. The outcome of each operation is in UEMActionDetails.
[Collection("data engine")]
public class UEMActionsTests : IClassFixture<UEMConsoleServiceFixture>
{
    const string Berlin = "20000000-0000-0000-0000-000000000001";
    const string Iphone = "20000000-0000-0000-0000-000000000004";
    const string Mac = "20000000-0000-0000-0000-000000000006";
    const string Office = "70000000-0000-0000-0000-000000000001";
    const string Retired = "70000000-0000-0000-0000-000000000003";

    readonly UEMConsoleServiceFixture _service;

    public UEMActionsTests(UEMConsoleServiceFixture service) { _service = service; }

    JArray Post(string path, params string[] ids)
    {
        var client = new WebClient();
        client.Headers[HttpRequestHeader.ContentType] = "application/json";
        // Sends {"Ids":[...]} as JSON and parses the answer as an array of operations.
        return JArray.Parse(client.UploadString($"http://127.0.0.1:{_service.Port}/{path}", new JObject { ["Ids"] = new JArray(ids) }.ToString()));
    }

    static Dictionary<string, JObject> Details(JArray operations)
    {
        // Loads every UEMActionDetails row, keeps those of the given operations, and keys their
        // parsed ActionData by ItemId; a repeated ItemId makes ToDictionary throw.
        var rows = FragmentRequestBase.SimpleLoad(SPSDataEngineSchemaReader.ClassGetIDFromName("UEMActionDetails"), "[ID] AS ID, ActionStatus, ActionData", null);
        var ids = operations.Select(o => (Guid)o["OperationId"]).ToList();
        return rows.Rows.Cast<DataRow>().Where(r => ids.Contains((Guid)r["ID"]))
            .Select(r => JObject.Parse((string)r["ActionData"]))
            .ToDictionary(d => (string)d["ItemId"]);
    }

    [Fact]
    public void DeviceActions_GiveOneOperationPerDeviceWithSuccessWarningOrError()
    {
        string address;
        using (var empirum = StandIn.Start("stubs/empirum/server.py 8733", out address))
        {
            // Three known devices and one unknown id. The action name is accepted here in lower
            // case.
            var operations = Post("api/UEMDeviceActions/activate", Berlin, Iphone, Mac, "20000000-0000-0000-0000-0000000000ff");
            empirum.Kill();
            Assert.Equal(4, operations.Count);
            // Every operation counts as completed, whether it succeeded or failed.
            Assert.All(operations, o => Assert.True((bool)o["Completed"]));
            var details = Details(operations);
            Assert.Equal(("Success", "Success"), ((string)details[Berlin]["Status"], (string)details[Berlin]["Result"]));
            Assert.Equal(("Success", "Warning"), ((string)details[Iphone]["Status"], (string)details[Iphone]["Result"]));
            // The Mac device maps to client 106, which the server does not know.
            Assert.Equal(("Failed", "Computer 106 does not exist"), ((string)details[Mac]["Status"], (string)details[Mac]["Message"]));
            Assert.Equal("Failed", (string)details["20000000-0000-0000-0000-0000000000ff"]["Status"]);
        }
    }

    [Fact]
    public void GroupActions_FailForAGroupWithoutEmpirumGroupOrAnUnreachableServer()
    {
        string address;
        JArray operations;
        using (var empirum = StandIn.Start("stubs/empirum/server.py 8733", out address))
        {
            operations = Post("api/UEMAssignmentGroupsActions/Deactivate", Office, Retired);
            empirum.Kill();
        }
        var details = Details(operations);
        Assert.Equal("Success", (string)details[Office]["Result"]);
        Assert.Equal(("Failed", "The group Retired tools has no Empirum group."),
            ((string)details[Retired]["Status"], ((string)details[Retired]["Message"]).Split('\n')[0].Trim()));

        // The server was killed above, so the action now fails.
        var down = Details(Post("api/UEMAssignmentGroupsActions/Activate", Office));
        Assert.Equal("Failed", (string)down[Office]["Status"]);
    }

    [Fact]
    public void Actions_UnknownNamesAreRefusedAndNoItemsGiveNoOperations()
    {
        // No ids give an empty array of operations.
        Assert.Empty(Post("api/UEMDeviceActions/Activate"));
        // An unknown action name is answered with HTTP 500, which WebClient raises as
        // WebException.
        var refused = Assert.Throws<WebException>(() => Post("api/UEMDeviceActions/EndOfLife", Berlin));
        Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)refused.Response).StatusCode);
    }
}
