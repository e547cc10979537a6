/*
 * Runs the rollout-progress calculation against the shared database. It then reads back what was
 * stored per device, per device and group, per object and per group. It also checks that partial
 * recalculations replace only the rows they name, and that the result shows in the device list
 * served over HTTP.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Engines;
using Xunit;

// The rollout-progress engine against the data engine's database: groups 1 (Office, Reader; PC-BERLIN-01, NB-HAMBURG-02)
// and 2 (Firefox; PC-BERLIN-01, SRV-MUC-01) are active, group 3 (Reader; MAC-DESIGN-01) is not.
[Collection("data engine")]
public class RolloutProgressEngineTests : IClassFixture<UEMConsoleServiceFixture>
{
    static readonly Guid Berlin = new Guid("20000000-0000-0000-0000-000000000001");
    static readonly Guid Hamburg = new Guid("20000000-0000-0000-0000-000000000002");
    static readonly Guid Server = new Guid("20000000-0000-0000-0000-000000000005");
    static readonly Guid Mac = new Guid("20000000-0000-0000-0000-000000000006");
    /// <summary>
    /// Office and Browser are used as group ids and Reader as an object id.
    /// </summary>
    static readonly Guid Office = new Guid("70000000-0000-0000-0000-000000000001");
    static readonly Guid Browser = new Guid("70000000-0000-0000-0000-000000000002");
    static readonly Guid Reader = new Guid("90000000-0000-0000-0000-000000000002");

    readonly UEMConsoleServiceFixture _service;

    public RolloutProgressEngineTests(UEMConsoleServiceFixture service) { _service = service; }

    [Fact]
    public void EngineRun_StoresTheProgressOfDevicesServicesAndGroups()
    {
        new UEMRolloutProgressCalculationEngineController().RunOnce();

        var devices = new ServiceStoreDeviceRolloutProgressGeneralService().Get().ToDictionary(d => d.DeviceObjectId);
        // Only devices of active groups get a row, so MAC-DESIGN-01 of inactive group 3 has none.
        Assert.Equal(new[] { Berlin, Hamburg, Server }.OrderBy(g => g), devices.Keys.OrderBy(g => g));
        // PC-BERLIN-01 has three objects across groups 1 and 2, two of them installed: 2 of 3 is
        // 66.67, stored as 66.
        Assert.Equal((3, 2, 66m), (devices[Berlin].Total.Value, devices[Berlin].Installed.Value, devices[Berlin].Progress.Value));
        Assert.Equal(0m, devices[Server].Progress);

        // Within the Office group, Berlin has 1 of 2 objects installed (50) and Hamburg all of
        // them (100).
        var perGroup = new ServiceStoreDeviceRolloutProgressPerAssignmentGroupService().GetByGroups(new[] { Office }).ToDictionary(d => d.ObjectId);
        Assert.Equal(50m, perGroup[Berlin].Progress);
        Assert.Equal(100m, perGroup[Hamburg].Progress);

        var reader = new ServiceStoreObjectRolloutProgressGeneralService().Get(new[] { Reader }).Single();
        // Reader counts only devices of active groups, Berlin and Hamburg, and one of them has it
        // installed.
        Assert.Equal((2, 1), (reader.Total.Value, reader.Installed.Value));

        var groups = new ServiceStoreGroupRolloutProgressGeneralService(new ServiceStoreDeviceRolloutProgressPerAssignmentGroupService())
            .Get().ToDictionary(g => g.GroupObjectId);
        Assert.Equal(2, groups.Count);
        // In Office, one device is complete and one partial, so 50% each and none not started. In
        // Browser, one device is complete and one not started.
        Assert.Equal((50m, 50m, 0m, 1, 1, 0), (groups[Office].FullyComplete.Value, groups[Office].PartialyComplete.Value, groups[Office].NotStarted.Value,
            groups[Office].FullyCompleteAbsolute, groups[Office].PartialyCompleteAbsolute, groups[Office].NotStartedAbsolute));
        Assert.Equal((1, 0, 1), (groups[Browser].FullyCompleteAbsolute, groups[Browser].PartialyCompleteAbsolute, groups[Browser].NotStartedAbsolute));

        var list = JObject.Parse(_service.Get("api/UEMDevices"))["Items"];
        Assert.Equal("66%", (string)list.Single(d => (string)d["Name"] == "PC-BERLIN-01")["RolloutProgressValues"]["Progress"]);
        // A device without stored progress shows null instead of a percentage.
        Assert.Null(list.Single(d => (string)d["Name"] == "MAC-DESIGN-01")["RolloutProgressValues"].Value<string>());
    }

    [Fact]
    public void PartialRuns_ReplaceOnlyTheNamedObjects()
    {
        var general = new ServiceStoreDeviceRolloutProgressGeneralService();
        general.Calculate();
        // Recalculating Berlin and Mac replaces Berlin's row and adds none for Mac, whose group is
        // inactive, so three rows remain.
        general.Calculate(new[] { Berlin, Mac });
        Assert.Equal(3, general.Get().Count());
        Assert.Empty(general.Get(new[] { Mac }));

        var perGroup = new ServiceStoreDeviceRolloutProgressPerAssignmentGroupService();
        perGroup.Calculate();
        var browserRows = perGroup.GetByGroups(new[] { Browser }).Select(r => r.ObjectId).OrderBy(g => g).ToList();
        // An empty group list changes nothing, and recalculating Office leaves Browser's rows
        // untouched. Two devices per group give four rows in all.
        perGroup.CalculateByGroups(new Guid[0]);
        perGroup.CalculateByGroups(new[] { Office });
        Assert.Equal(browserRows, perGroup.GetByGroups(new[] { Browser }).Select(r => r.ObjectId).OrderBy(g => g));
        Assert.Equal(4, perGroup.Get().Count());
    }
}
