/*
 * Exercises the console service over HTTP through a fixture that self-hosts it on a free port for
 * every test of a class. The HTTP tests cover device listing with OData filter, order and paging,
 * merged hybrid devices, the management chart, endpoint reachability, log paths and the version. A
 * second class checks OData mapping, query options, translations, deep comparison and column
 * validation directly, without the host.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Web.OData;
using System.Web.OData.Query;
using System.Web.OData.Routing;
using Microsoft.OData.Core;
using Newtonsoft.Json.Linq;
using Valnonex.Persistence.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore;
using Valnonex.UEMConsole.Common.Managers;
using Valnonex.UEMConsole.Common.Models.Enums;
using Valnonex.UEMConsole.Common.Services;
using Valnonex.UEMConsole.Service;
using Valnonex.UEMConsole.Service.Add.ODataMappers;
using Valnonex.UEMConsole.Service.Models;
using Xunit;

// The jobs of the UEM console service through its self-host, against the data engine's PostgreSQL
// database (stubs/SPS.Platform/data/dataengine.sql, loaded by .ci/run).
public class UEMConsoleServiceFixture : IDisposable
{
    readonly IDisposable _host;

    public UEMConsoleServiceFixture()
    {
        // Port 0 lets the system choose a free port, which is released before the host binds it.
        // The host runs until Dispose.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _host = Valnonex.UEMConsole.Service.Program.Start(Port);
    }

    public int Port { get; }

    /// <summary>
    /// Plain GET returning the body; a non-success status raises WebException.
    /// </summary>
    public string Get(string path) => new WebClient().DownloadString($"http://127.0.0.1:{Port}/{path}");

    public void Dispose() => _host.Dispose();
}

[Collection("data engine")]
public class UEMConsoleServiceTests : IClassFixture<UEMConsoleServiceFixture>
{
    readonly UEMConsoleServiceFixture _service;

    public UEMConsoleServiceTests(UEMConsoleServiceFixture service) { _service = service; }

    [Fact]
    public void Devices_AreFilteredOrderedAndPagedWithTheTotalOfAllThatMatch()
    {
        var all = JObject.Parse(_service.Get("api/UEMDevices"));
        Assert.Equal(6, (int)all["Total"]);
        var mac = all["Items"].Single(d => (string)d["Name"] == "MAC-DESIGN-01");
        Assert.Equal("macOS", (string)mac["OSPlatform"]);
        Assert.Equal("14.5", (string)mac["OSVersion"]);
        Assert.Equal("Server 2008 R2", (string)all["Items"].Single(d => (string)d["Name"] == "PC-BERLIN-01")["OSVersion"]);
        Assert.Equal("Classic", (string)mac["ManagementTypeString"]);
        var iphone = all["Items"].Single(d => (string)d["Name"] == "iPhone Clara");
        Assert.Equal("Clara Vogt", (string)iphone["PrincipalUserName"]);
        Assert.Equal("Employee", (string)iphone["OwnershipString"]);

        // Total counts all three Windows devices that match the filter, while Items holds only the
        // first two by name descending.
        var page = JObject.Parse(_service.Get("api/UEMDevices?$filter=OSPlatform eq 'Windows'&$orderby=Name desc&$top=2&$skip=0"));
        Assert.Equal(3, (int)page["Total"]);
        Assert.Equal(new[] { "PC-BERLIN-01", "NB-HAMBURG-02" }, page["Items"].Select(d => (string)d["Name"]));
    }

    [Fact]
    public void HybridDevices_StandOnceForAClassicAndAModernDeviceWithOneSerialNumber()
    {
        // Six devices become five: a classic and a modern device sharing serial SN-2002 are merged
        // into one hybrid named NB-HAMBURG-02.
        var merged = JObject.Parse(_service.Get("api/UEMDevices/GetHybridDevices"));
        Assert.Equal(5, (int)merged["Total"]);
        var hybrid = merged["Items"].Single(d => (string)d["SerialNumber"] == "SN-2002");
        Assert.Equal("NB-HAMBURG-02", (string)hybrid["Name"]);
        Assert.Equal("Hybrid", (string)hybrid["ManagementTypeString"]);
    }

    [Fact]
    public void ManagementChart_CountsTheMergedDevicesPerManagementSystem()
    {
        var chart = JArray.Parse(_service.Get("api/UEMChart/managment_type"));
        // 3 + 1 + 1 equals the five merged devices. Sorting makes the check independent of the
        // served order.
        Assert.Equal(new[] { "Classic:3", "Hybrid:1", "Modern:1" },
            chart.Select(c => $"{c["ManagmentSystem"]}:{c["Count"]}").OrderBy(c => c));
    }

    [Fact]
    public void EndpointReach_AsksTheEmpirumServerOfTheSettings()
    {
        string address;
        using (var empirum = StandIn.Start("stubs/empirum/server.py 8733", out address))
        {
            var reach = JObject.Parse(_service.Get("api/UEMMetadata/CheckEnpointReach/Empirum"));
            empirum.Kill();
            Assert.True((bool)reach["IsReachable"]);
            Assert.Equal(TranslationManager.GetTranslation(TranslationKey.EmpirumEndpointCouldBeReached), (string)reach["Message"]);
        }
        // After the kill, the check reports the endpoint as unreachable and also accepts the
        // endpoint name in lower case.
        var down = JObject.Parse(_service.Get("api/UEMMetadata/CheckEnpointReach/empirum"));
        Assert.False((bool)down["IsReachable"]);
        Assert.Equal(TranslationManager.GetTranslation(TranslationKey.EmpirumEndpointCouldNotBeReached), (string)down["Message"]);
        // An unknown endpoint name is answered with a message, not an HTTP error.
        var unknown = JObject.Parse(_service.Get("api/UEMMetadata/CheckEnpointReach/mdm"));
        Assert.False((bool)unknown["IsReachable"]);
        Assert.StartsWith("Argument 'endpointName' has invalid value.", (string)unknown["Message"]);
    }

    [Fact]
    public void DeviceLogPath_IsTheLogPathVariableOfTheDevicesEmpirumClient()
    {
        string address;
        using (var empirum = StandIn.Start("stubs/empirum/server.py 8733", out address))
        {
            try
            {
                Assert.Equal(@"\\EMPIRUM01\EmpirumLogs$\CORP\PC-BERLIN-01",
                    JToken.Parse(_service.Get("api/UEMEmpirumDevices/GetLogPath/20000000-0000-0000-0000-000000000001")).ToString());
                // no Empirum client (MDM device), and a client without the variable
                Assert.Throws<WebException>(() => _service.Get("api/UEMEmpirumDevices/GetLogPath/20000000-0000-0000-0000-000000000004"));
                // This case, like the one above, gives an error status that WebClient raises as
                // WebException.
                Assert.Throws<WebException>(() => _service.Get("api/UEMEmpirumDevices/GetLogPath/20000000-0000-0000-0000-000000000005"));
            }
            finally
            {
                // Killed in finally, so a failing assertion does not leave the server running.
                empirum.Kill();
            }
        }
    }

    [Fact]
    public void ConsoleVersion_IsTheBuildDate()
    {
        var version = JToken.Parse(_service.Get("api/UEMSettings/GetUEMConsoleVersion")).ToString();
        // The version reads as a date in yyyy-MM-dd form.
        Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", version);
    }
}

public class UEMDeviceODataMapperTests
{
    static UEMDeviceODataMapper Map(string query)
    {
        // Builds query options the way a request would, from the model and a URL that carries only
        // the query string.
        var context = new ODataQueryContext(ODataModelHandler.Model, typeof(UEMDevice), new ODataPath());
        var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/UEMDevices?" + query);
        return new UEMDeviceODataMapper(new ODataQueryOptions<UEMDevice>(context, request));
    }

    [Fact]
    public void OrderBy_TakesMappedPropertiesAndLeavesOthersOut()
    {
        // Only mapped properties are used for ordering: Name becomes "Name DESC", while Domain and
        // an unknown property give an empty order.
        Assert.Equal("Name DESC", Map("$orderby=Name desc").OrderBy);
        Assert.Equal("", Map("$orderby=Domain").OrderBy);
        Assert.Equal("", Map("$orderby=NoSuchProperty").OrderBy);
    }

    [Fact]
    public void Paging_AndDefaultOrder_GoIntoTheQueryOptions()
    {
        var mapper = Map("$top=10&$skip=20");
        // The paging index is skip divided by top: 20 / 10 = 2.
        Assert.Equal(2, mapper.PagingIndex);
        // The index is turned back into Skip 20 and Top 10, and the empty order falls back to the
        // default column ID.
        var options = ODataService.GetQueryOptions(mapper.WhereClause, mapper.OrderBy, mapper.PagingIndex, mapper.PagingSize, true, "ID", true);
        Assert.Equal(20, options.Skip);
        Assert.Equal(10, options.Top);
        Assert.Equal("ID", options.OrderBy.Single().Column);
        // The second entry of "Name ASC, Model DESC" parses as descending.
        Assert.Equal(OrderType.Descending, ODataService.GetQueryOptions(null, "Name ASC, Model DESC", 0, 0, true, "ID", true).OrderBy[1].Type);
    }

    [Fact]
    public void TotalCount_IsAddedWithoutChangingAnEncodedFilter()
    {
        var context = new ODataQueryContext(ODataModelHandler.Model, typeof(UEMDevice), new ODataPath());
        // %26, %3D and %2B encode &, = and +, which must arrive decoded in the filter.
        var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/UEMDevices?$filter=Name eq 'A%26B%3D%2B1'");
        var options = new Valnonex.UEMConsole.Common.OData.ODataManager().Transform<UEMConsole.Tests.Item>(new ODataQueryOptions<UEMDevice>(context, request), null, true);
        Assert.Equal("Name eq 'A&B=+1'", options.Filter.RawValue);
        // The count option is added with the raw value "true".
        Assert.Equal("true", options.RawValues.Count);
    }

    [Fact]
    public void TranslationsAndDeepComparisons_CoverFallbacksAndRepeats()
    {
        // A German translation maps back to its key.
        Assert.Equal(TranslationKey.Classic, TranslationManager.GetTranslationKey(TranslationManager.GetTranslation(TranslationKey.Classic, Language.De), Language.De));
        // Compare treats the arrays as multisets. The same elements with the same counts match in
        // any order, so a,a,b equals a,b,a but not a,b,b, and null elements are allowed.
        Assert.True(Valnonex.UEMConsole.Common.Add.DeepComparer.Compare(new[] { "a", "a", "b" }, new[] { "a", "b", "a" }));
        Assert.False(Valnonex.UEMConsole.Common.Add.DeepComparer.Compare(new[] { "a", "a", "b" }, new[] { "a", "b", "b" }));
        Assert.True(Valnonex.UEMConsole.Common.Add.DeepComparer.Compare(new[] { null, "b" }, new[] { null, "b" }));
    }

    [Fact]
    public void Devices_CannotBeOrderedByAnUnknownColumn()
    {
        var service = new ServiceStoreDeviceService(null);
        // An unknown order column makes Get throw ArgumentException.
        Assert.Throws<ArgumentException>(() => service.Get(new QueryOptions { OrderBy = new[] { new Order { Column = "NT4DomainName" } } }));
    }
}

namespace UEMConsole.Tests { public class Item { public int Id { get; set; } public string Name { get; set; } } }
