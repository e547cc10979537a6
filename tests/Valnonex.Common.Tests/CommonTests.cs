/*
 * Exercises the Valnonex.Common helpers through their public behaviour: connection-string parsing
 * and validation, server-name and input checks, the Result wrapper, the keyed cache, mapping
 * between objects and DataRows, NLog-backed logging, configuration providers and registry key
 * paths. Each test builds its own instances and checks them with assertions. The only shared state
 * is the logging test's assignment of LogManager.Configuration, which is process-wide in NLog and
 * replaces whatever configuration was active before.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using NLog;
using NLog.Config;
using NLog.Targets;
using Valnonex.Common;
using Valnonex.Common.Collections;
using Valnonex.Common.Configuration;
using Valnonex.Common.Db;
using Valnonex.Common.DomainModel.Adapter;
using Valnonex.Common.OsRegistry;
using Xunit;

public class CommonTests
{
    [Fact]
    public void ConnectionString_DropsCredentialsUnderIntegratedSecurityAndMasksPassword()
    {
        var cs = new ConnectionString("Data Source=.;Initial Catalog=M42;User ID=sa;Password=pw");
        // ToString lowercases the keys but keeps value casing ("M42"), and it replaces the
        // password value with "...".
        Assert.Equal("data source=.;initial catalog=M42;user id=sa;password=...", cs.ToString());
        Assert.True(cs.Validate(out _));

        // The setters return the instance so they can be chained. Turning on integrated security
        // clears both Login and Password, and the "." server alias reads back as "localhost".
        cs.SetServer(".").SetDatabase("Other DB").SetIntegratedSecurity(true);
        Assert.Null(cs.Login);
        Assert.Null(cs.Password);
        Assert.Equal("localhost", cs.Server);

        // "SSPI" and "yes" are both accepted as true, and an explicit User ID does not turn
        // integrated security off.
        Assert.True(new ConnectionString("Server=x;Integrated Security=SSPI").IntegratedSecurity);
        Assert.True(new ConnectionString("Server=x;Integrated Security=yes;User ID=sa").IntegratedSecurity);
        // Calling SetLogin on a null reference returns null instead of throwing.
        Assert.Null(((ConnectionString)null).SetLogin("sa"));
    }

    [Fact]
    public void ConnectionString_ReportsEveryMissingPartAndRejectsBadInput()
    {
        // Validate collects every problem rather than stopping at the first. Here the missing Data
        // Source, the catalog name that starts with a digit and the missing user all come back as
        // separate lines, in that order.
        Assert.False(new ConnectionString("Initial Catalog=1bad").Validate(out var message));
        Assert.Equal(new[] { "Data Source required.", "Invalid Initial Catalog value.", "UserID is required, if IntegratedSecurity=False." },
            message.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        // A string that sets only the server still reports IsEmpty as true.
        Assert.True(new ConnectionString("Server=x").IsEmpty);
        // An empty string is rejected by the constructor. An undefined attribute value is out of
        // range, and a value of the wrong type fails the cast.
        Assert.Throws<ArgumentException>(() => new ConnectionString(""));
        Assert.Throws<ArgumentOutOfRangeException>(() => new ConnectionString().SetAttribute((ConnectionStringAttribute)99, "x"));
        Assert.Throws<InvalidCastException>(() => new ConnectionString().SetAttribute(ConnectionStringAttribute.Login, 5));
    }

    [Fact]
    public void ServerNameParser_ResolvesLocalAliases()
    {
        var parser = new ServerNameParser(@".\SQLEXPRESS");
        // "." is replaced with the machine name while the instance part is kept.
        Assert.Equal(Environment.MachineName + @"\SQLEXPRESS", parser.FullName);
        Assert.True(parser.IsLocalServer);
        var remote = new ServerNameParser(@"db01\a\b");
        // Only the first backslash separates the server from the instance, so "a\b" stays whole as
        // the instance.
        Assert.Equal(@"a\b", remote.Instance);
        Assert.False(remote.IsLocalServer);
        Assert.Null(new ServerNameParser("").Server);
    }

    [Fact]
    public void Validate_ChecksNamesAddressesAndHosts()
    {
        // Underscores, spaces and digits are accepted after the first character, while the leading
        // digit in "1db" is rejected.
        Assert.True(Validate.DatabaseName("M42_Prod 1"));
        Assert.False(Validate.DatabaseName("1db"));
        Assert.True(Validate.Email("a.b@example.org"));
        // A domain without a dot fails. Null input throws instead of returning false.
        Assert.False(Validate.Email("a@b"));
        Assert.True(Validate.Hostname("db01.local"));
        Assert.False(Validate.Hostname("bad host"));
        Assert.False(Validate.Filename("a/b"));
        Assert.Throws<ArgumentNullException>(() => Validate.Email(null));
    }

    [Fact]
    public void Result_CarriesErrorsThroughConversions()
    {
        // ConvertTo stores the converter's exception in the result, and reading Value rethrows it
        // (FormatException from int.Parse on "abc").
        Assert.Equal(42, Result.Ok("42").ConvertTo(int.Parse).Value);
        var failed = Result.Ok("abc").ConvertTo(int.Parse);
        Assert.Throws<FormatException>(() => failed.Value);
        var error = new InvalidOperationException();
        // An error result skips the converter entirely, and the explicit cast rethrows the very
        // same exception instance.
        var passed = Result.Error<string>(error).ConvertTo<int>(s => throw new Exception("not called"));
        Assert.Same(error, Assert.Throws<InvalidOperationException>(() => (int)passed));
        Assert.Throws<ArgumentNullException>(() => Result.Error<int>(null));
    }

    [Fact]
    public void CollectionCache_RunsFactoryOnceAndRetriesAfterFailure()
    {
        var cache = new CacheProvider().Create<int, string>("test", 60);
        int calls = 0;
        Assert.Equal("one", cache.AddOrGetExisting(1, () => { calls++; return "one"; }));
        // The key already exists, so the second factory never runs and calls stays at 1.
        Assert.Equal("one", cache.AddOrGetExisting(1, () => { calls++; return "again"; }));
        Assert.Equal(1, calls);

        // A throwing factory propagates its exception and leaves nothing cached, so the next
        // request for key 2 runs a new factory.
        Assert.Throws<InvalidOperationException>(() => cache.AddOrGetExisting(2, () => throw new InvalidOperationException()));
        Assert.Equal("two", cache.AddOrGetExisting(2, () => "two"));

        string removed = null;
        // The callback is assigned after some entries already exist. An explicit RemoveEntry then
        // passes it the removed key and value.
        cache.RemovedCallback = (key, value) => removed = key + "=" + value;
        cache.AddOrGetExisting(3, () => "three");
        cache.RemoveEntry(3);
        Assert.Equal("3=three", removed);
        Assert.True(cache.TryGetEntry(1, out var one) && one == "one");
        Assert.False(cache.TryGetEntry(3, out _));
    }

    /// <summary>
    /// Two types with identical property names, so the adapter can map between them by name alone.
    /// </summary>
    public class Device { public string Name { get; set; } public int Count { get; set; } }
    public class DeviceView { public string Name { get; set; } public int Count { get; set; } }

    [Fact]
    public void AutomapperTypeAdapter_MapsObjectsAndDataRows()
    {
        var adapter = new AutomapperTypeAdapter();
        var table = new DataTable();
        // The upper-case "NAME" column still matches the Name property, in both the read direction
        // and the write direction.
        table.Columns.Add("NAME", typeof(string));
        table.Columns.Add("Count", typeof(int));
        var row = table.Rows.Add("pc01", 3);

        var device = adapter.Adapt<DataRow, Device>(row);
        Assert.Equal(("pc01", 3), (device.Name, device.Count));
        // The object-typed overload maps from the source's runtime type.
        Assert.Equal("pc01", adapter.Adapt<DeviceView>((object)device).Name);

        var target = table.NewRow();
        adapter.Adapt(new Device { Name = "pc02", Count = 5 }, target);
        Assert.Equal("pc02", target["NAME"]);

        // With dynamic mapping switched off, a type pair that has no configured map throws.
        Assert.Throws<InvalidOperationException>(() => new AutomapperTypeAdapter { AllowDynamicMapping = false }.Adapt<Device, Uri>(device));
    }

    [System.Runtime.Serialization.DataContract] public class Place { public string City { get; set; } public string LocationCode { get; set; } }
    public class Customer { public Place Location { get; set; } }

    [Fact]
    public void AutomapperTypeAdapter_WritesANestedPropertyOnlyToTheColumnOfItsPrefix()
    {
        var table = new DataTable();
        table.Columns.Add("Billing_City", typeof(string));
        table.Columns.Add("LocationCity", typeof(string));
        // Nested properties are flattened to columns named prefix plus property: Location.City
        // goes to "LocationCity" and Location.LocationCode to "LocationLocationCode".
        table.Columns.Add("LocationLocationCode", typeof(string));
        var target = table.NewRow();
        new AutomapperTypeAdapter().Adapt(new Customer { Location = new Place { City = "Bonn", LocationCode = "53113" } }, target);
        Assert.Equal("Bonn", target["LocationCity"]);
        Assert.Equal("53113", target["LocationLocationCode"]);
        // "Billing_City" has no matching prefix, so it keeps its DBNull default.
        Assert.Equal(DBNull.Value, target["Billing_City"]);
        // The reverse mapping rebuilds the nested Place from the same prefixed columns.
        var back = new AutomapperTypeAdapter().Adapt<DataRow, Customer>(target);
        Assert.Equal(("Bonn", "53113"), (back.Location.City, back.Location.LocationCode));
    }

    [Fact]
    public void NLogLogger_WritesThroughNLogWithTheLayoutRenderers()
    {
        // Both renderers are registered before the layout that names them is created.
        ConfigurationItemFactory.Default.LayoutRenderers.RegisterDefinition("app-domain-id", typeof(AppDomainIdLayoutRenderer));
        ConfigurationItemFactory.Default.LayoutRenderers.RegisterDefinition("native-process-path", typeof(ProcessPathLayoutRenderer));
        var target = new MemoryTarget { Layout = "${level}|${app-domain-id}|${native-process-path}|${message}|${exception}" };
        var config = new LoggingConfiguration();
        // Only Info through Fatal reach the memory target, so the Trace call is dropped and two
        // entries remain.
        config.AddRule(LogLevel.Info, LogLevel.Fatal, target);
        LogManager.Configuration = config;

        ILog log = new NLogLogger(LogManager.GetLogger("test"));
        log.Trace("hidden");
        // The wrapper applies the format arguments before writing, giving "disk C full".
        log.Warning("disk {0} full", "C");
        log.Error("failed", new InvalidOperationException("boom"));

        Assert.False(log.IsDebugEnabled);
        Assert.Equal(2, target.Logs.Count);
        var path = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        // With no exception, ${exception} renders nothing, which leaves the trailing separator.
        // The process-path renderer yields the directory of the main module.
        Assert.Equal($"Warn|{AppDomain.CurrentDomain.Id}|{path}|disk C full|", target.Logs[0]);
        // Passing the exception to Error makes ${exception} render its message.
        Assert.EndsWith("|failed|boom", target.Logs[1]);
        Assert.Throws<ArgumentNullException>(() => new NLogLogger(null));
    }

    [Fact]
    public void ConfigurationProviders_ReadSectionsOrFallBackToEmpty()
    {
        // The GUID file name keeps parallel or repeated runs from sharing a file.
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"Port\" value=\"9000\"/></appSettings></configuration>");
        var provider = new ConfigFileWatched(file);
        var section = (System.Configuration.AppSettingsSection)provider.GetSection("appSettings");
        Assert.Equal("9000", section.Settings["Port"].Value);
        // Assert.Throws matches the exact type, so the missing file must raise a plain Exception.
        Assert.Throws<Exception>(() => new ConfigFileWatched(file + ".missing"));

        var empty = new EmptyConfigurationProvider();
        // The empty provider falls back to the supplied default.
        Assert.Equal(7, empty.GetInt("Port", 7));
    }

    // Mono has no registry access control, so RegistryEditor can only be run up to the key lookup here.
    [Fact]
    public void RegistryEditor_SplitsPathsAndReadsMissingKeysAsNull()
    {
        var set = new RegistryKeySet(@"HKEY_LOCAL_MACHINE\SOFTWARE\App\Settings");
        // The last segment becomes Name, and the hive prefix is stripped from Path.
        Assert.Equal(("Settings", @"SOFTWARE\App"), (set.Name, set.Path));
        Assert.Equal(@"SOFTWARE", new RegistryKeySet(@"SOFTWARE\App").Path);
        // A single segment has no parent path and is rejected.
        Assert.Throws<ArgumentOutOfRangeException>(() => new RegistryKeySet("SOFTWARE"));
        // A hive followed by one segment gives that segment as Name and an empty Path.
        Assert.Equal(("SOFTWARE", ""), (new RegistryKeySet(@"HKEY_LOCAL_MACHINE\SOFTWARE").Name, new RegistryKeySet(@"HKEY_LOCAL_MACHINE\SOFTWARE").Path));
        set.Values.Add(new RegistryValue { Name = "Port", Value = 9000, ValueKind = RegistryValueKind.DWord });
        // The value lookup ignores case, so "port" finds "Port".
        Assert.Equal(9000, set.GetValue("port"));

        // A GUID-suffixed key cannot exist, and reading it returns null rather than throwing.
        Assert.Null(new RegistryEditor().ReadKey(@"SOFTWARE\Missing" + Guid.NewGuid().ToString("N")));
    }
}
