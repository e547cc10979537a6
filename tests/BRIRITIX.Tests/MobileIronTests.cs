using System;
using System.Activities;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using BRIRITIX.MobileIron;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the MobileIron stand-in of stubs/mobileiron once and points the activities' installation directory at a temp folder.
public sealed class MobileIronServer : IDisposable
{
    public readonly string Server;
    readonly Process process;

    public MobileIronServer()
    {
        process = StandIn.Start("stubs/mobileiron/server.py 0", out Server);
        ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;

        var dir = Path.Combine(Path.GetTempPath(), "mi-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "bin"));
        // The config holds only a connection string, and the directory is handed over with a
        // trailing slash.
        File.WriteAllText(Path.Combine(dir, "bin", "SPS.config"), "databaseConnectString=\"data source=localhost;initial catalog=M42;\"\n");
        BRIRITIX.SPSConfig.M42InstallationDirectory = dir + "/";
        // The directory is set first, and InitializeConfig runs only if no earlier test has
        // initialized the config already.
        if (!GlobalConfig.ConfigIsInitialized) GlobalConfig.InitializeConfig();
    }

    /// <summary>
    /// The guard stops Kill from being called on a process that has already exited, which would
    /// throw InvalidOperationException.
    /// </summary>
    public void Dispose() { if (!process.HasExited) process.Kill(); }
}

public class MobileIronTests : IClassFixture<MobileIronServer>
{
    static readonly Guid Device1 = new Guid("6f1c1a52-3c1e-4b53-9a3d-0d3f1a0c0001");
    static readonly Guid Device2 = new Guid("6f1c1a52-3c1e-4b53-9a3d-0d3f1a0c0002");
    static readonly Guid Space1Site = new Guid("11111111-2222-3333-4444-555555555555");
    readonly string server;

    public MobileIronTests(MobileIronServer s) { server = s.Server; }

    /// <summary>
    /// The shared credentials come first and the test's inputs after them, so a test that also
    /// passes Server, User or Password gets a duplicate-key exception from ToDictionary.
    /// </summary>
    IDictionary<string, object> Run(Activity a, params (string, object)[] inputs) =>
        WorkflowInvoker.Invoke(a, new[] { ("Server", (object)server), ("User", "miadmin"), ("Password", "secret") }
            .Concat(inputs).ToDictionary(i => i.Item1, i => i.Item2));

    /// <summary>
    /// Deletes the output file left by an earlier run so the assertions see only what this run
    /// wrote, and returns the same path.
    /// </summary>
    static string Fresh(string path) { if (File.Exists(path)) File.Delete(path); return path; }

    [Fact]
    public void DeviceLockAndWipe_AnswerForKnownDevicesOnly()
    {
        Assert.True((bool)Run(new DeviceLock(), ("DeviceUUID", Device1))["Successfully"]);
        Assert.True((bool)Run(new DeviceWipe(), ("DeviceUUID", Device1))["Successfully"]);
        // An unknown device is expected to give Successfully false rather than an exception.
        Assert.False((bool)Run(new DeviceLock(), ("DeviceUUID", Guid.NewGuid()))["Successfully"]);
    }

    [Fact]
    public void DeviceManipulateLabel_AppliesAndRemovesALabel()
    {
        // LabelAction is set on the object itself, not passed through the inputs dictionary.
        var apply = new DeviceManipulateLabel { LabelAction = LabelActions.apply };
        Assert.True((bool)Run(apply, ("DeviceUUID", Device1), ("LabelName", "Sales phones"))["Successfully"]);
        var remove = new DeviceManipulateLabel { LabelAction = LabelActions.remove };
        Assert.True((bool)Run(remove, ("DeviceUUID", Device1), ("LabelName", "Sales phones"))["Successfully"]);
    }

    [Fact]
    public void GetDeviceAppInventory_WritesTheDevicesApps()
    {
        var file = Fresh(GlobalConfig.FileMobileApplicationInventory);
        Assert.True((bool)Run(new GetDeviceAppInventory(), ("DeviceUUID", Device1), ("AdminSpaceID", 1))["Successfully"]);
        var text = File.ReadAllText(file);
        Assert.Contains("com.microsoft.Office.Outlook", text);
        // Only Device1's apps may be written, so an Android package name must not show up.
        Assert.DoesNotContain("com.android", text);
        Assert.False((bool)Run(new GetDeviceAppInventory(), ("DeviceUUID", Guid.NewGuid()), ("AdminSpaceID", 1))["Successfully"]);
    }

    [Fact]
    public void GetAllDeviceSpacesAndLabels_WriteOneLinePerEntry()
    {
        var spaces = Fresh(GlobalConfig.FileMobileIronDeviceSpaces);
        Assert.True((bool)Run(new GetAllDeviceSpaces(), ("AdminSpaceID", 1), ("ConfigurationSiteID", Space1Site))["Successfully"]);
        // Each line is expected as site ID, space ID 2, name Sales and path /2/, separated by
        // semicolons.
        Assert.Contains(Space1Site + ";2;Sales;/2/;", File.ReadAllText(spaces));

        var labels = Fresh(GlobalConfig.FileAdminSpacesAllLabels);
        Assert.True((bool)Run(new GetAllLabels(), ("AdminSpaceID", 1), ("ConfigurationSiteID", Space1Site))["Successfully"]);
        var text = File.ReadAllText(labels);
        Assert.Contains(";10;iOS;", text);
        Assert.Contains(";11;Executives;", text);
    }

    [Fact]
    public void GetAllDevicesHardwareInventoryFile_SavesTheExportOfTheGivenState()
    {
        Fresh(GlobalConfig.FileMobileDevicesAllFieldsInventory);
        var outputs = Run(new GetAllDevicesHardwareInventoryFile(), ("AdminSpaceID", 1), ("State", "RETIRED"));
        Assert.True((bool)outputs["Successfully"]);
        // The activity returns the path of the saved export. With State RETIRED it must contain
        // device 0003 and leave out the active device 0001.
        var text = File.ReadAllText((string)outputs["CSVFilePath"]);
        Assert.Contains("0d3f1a0c0003", text);
        Assert.DoesNotContain("0d3f1a0c0001", text);
    }

    [Fact]
    public void GetDeviceDetailData_ReadsTheDetailsIntoOutputs()
    {
        var outputs = Run(new GetDeviceDetailData(), ("DeviceUUID", Device1), ("AdminSpaceID", 1));
        Assert.False(string.IsNullOrEmpty((string)outputs["DeviceName"]));
        Assert.Equal(Device1.ToString(), outputs["uuid_common"]);
        var unknown = Run(new GetDeviceDetailData(), ("DeviceUUID", Guid.NewGuid()), ("AdminSpaceID", 1));
        // For an unknown device the outputs are still returned, with DeviceName left null.
        Assert.Null(unknown["DeviceName"]);
    }

    [Fact]
    public void GetDeviceLabels_WritesTheLabelsOfEachDeviceAskedFor()
    {
        var file = Fresh(GlobalConfig.FileDeviceLabels);
        Assert.True((bool)Run(new GetDeviceLabels(), ("DeviceUUID", Device1), ("AdminSpaceID", 1), ("ConfigurationSiteID", Space1Site))["Successfully"]);
        // The file is not cleared between the two runs, so both devices' lines must be present:
        // label 11 for Device1 and label 12 for Device2.
        Run(new GetDeviceLabels(), ("DeviceUUID", Device2), ("AdminSpaceID", 1), ("ConfigurationSiteID", Space1Site));
        var text = File.ReadAllText(file);
        Assert.Contains(Device1 + ";11;", text);
        Assert.Contains(Device2 + ";12;", text);
    }

    [Fact]
    public void GetDevicesByState_ReturnsTheDevicesInThatState()
    {
        // ACTIVE must list devices 0001 and 0002 but not the retired 0003, with HTTP status 200.
        var outputs = Run(new GetDevicesByState { DeviceStatus = DeviceStatuses.ACTIVE });
        Assert.Equal(200, outputs["StatusCode"]);
        Assert.Contains("0d3f1a0c0001", outputs["ResponseBody"].ToString());
        Assert.Contains("0d3f1a0c0002", outputs["ResponseBody"].ToString());
        Assert.DoesNotContain("0d3f1a0c0003", outputs["ResponseBody"].ToString());
        // Invokes directly instead of through Run, because Run would add a second Server key. Here
        // the host and the numeric Port are given as separate inputs.
        var host = server.Split(':');
        var byPort = WorkflowInvoker.Invoke(new GetDevicesByState { DeviceStatus = DeviceStatuses.ACTIVE }, new Dictionary<string, object>
            { { "Server", host[0] }, { "Port", int.Parse(host[1]) }, { "User", "miadmin" }, { "Password", "secret" } });
        Assert.Equal(200, byPort["StatusCode"]);
    }
}
