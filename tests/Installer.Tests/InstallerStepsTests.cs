/*
 * Runs each installer step end to end on a temporary Package. The steps are copying and removal
 * with a backup, executables at their sequence, schema scripts against a local PostgreSQL
 * database, services and cluster groups, web applications, themes, reports, XML document edits and
 * publishing. Effects outside the file system are checked through the database or through HostLog.
 * The tests count HostLog's entries before Run so that only the new ones are compared.
 */
using System;
using System.IO;
using System.Linq;
using Npgsql;
using update4u.SPS.Config;
using Valnonex.CustomizingInstaller.Hosts;
using Valnonex.CustomizingInstaller.Utility;
using Xunit;

[Collection("installer")]
public class InstallerStepsTests
{
    [Fact]
    public void FilesAreCopiedAndRemovedAfterABackup()
    {
        using (var package = new Package("<BackupPath>Backup</BackupPath><FilesToRemove><File Path=\"Bin\" Filter=\"*.tmp\" /></FilesToRemove>"))
        {
            package.Write("Root/Bin/New.dll", "new");
            package.Write("Bin/Old.tmp", "old", inTarget: true);
            package.Initialize();

            Assert.True(package.Run(), string.Join("\n", package.Log));

            Assert.Equal("new", File.ReadAllText(Path.Combine(package.Target, "Bin", "New.dll")));
            Assert.False(File.Exists(Path.Combine(package.Target, "Bin", "Old.tmp")));
            // Exactly one archive, whose name carries the Company "Test" and Feature "Feature"
            // that Package writes into every configuration.
            Assert.Single(Directory.GetFiles(Path.Combine(package.Target, "Backup"), "*_Test_Feature_Backup.zip"));
            // Two progress units per step plus two more; with 12 steps, for instance, the maximum
            // would be 26.
            Assert.Equal(2 * Operations.Steps.Count + 2, Operations.ProgressMax);
            Assert.Equal(OperationsStep.Start, package.Events.First().Step);
            // The run is bracketed: its first event is the Start step and its last is the Stop
            // process.
            Assert.Equal(Operations.Processing.Stop, package.Events.Last().Process);
        }
    }

    [Fact]
    public void ExecutablesRunAtTheirStepAndAFailureEndsTheRun()
    {
        // Commands run through /bin/sh. Each &quot; becomes a quote that keeps a -c script one
        // argument, and the PostCopy script exits with code 3.
        using (var package = new Package("<ExecuteCommands>" +
            "<Executable Sequence=\"PreCopy\" Operation=\"Call\" Command=\"/bin/sh\" Arguments=\"-c &quot;echo before copy&quot;\" />" +
            "<Executable Sequence=\"PostCopy\" Operation=\"Call\" Command=\"/bin/sh\" Arguments=\"-c &quot;exit 3&quot;\" />" +
            "</ExecuteCommands>"))
        {
            package.Initialize();

            Assert.False(package.Run(), string.Join("\n", package.Log));

            Assert.Contains(package.Log, a => a.EndsWith("before copy"));
            var failure = package.Events.Single(a => a.LastError != null);
            Assert.Equal(OperationsStep.ExecutablesPostCopy, failure.Step);
            Assert.Contains("exit code 3", failure.LastError);
            // The failure ends the run, so no event of the Themes step is raised.
            Assert.DoesNotContain(package.Events, a => a.Step == OperationsStep.Themes);
        }
    }

    [Fact]
    public void SchemaScriptsAreAppliedToTheDatabase()
    {
        const string connect = "Server=127.0.0.1;Database=uem;User ID=uem;Password=uem";
        // Local PostgreSQL database the schema script must reach. Next come the schema's update
        // description, named after the schema, and its post-SQL script, which drops any leftover
        // table first so that a rerun starts clean.
        using (var package = new Package("<Schemas><Schema Name=\"CUSTTest\" Context=\"CustomerProject\" DisplayName=\"Test\" /></Schemas>"))
        {
            package.Write("CUSTTest.xml", "<Update><Script Kind=\"Post SQL\" Type=\"post\" Name=\"create\" FilePath=\"Schema/create.post\" Major=\"2\" Minor=\"90\" Build=\"1\" /></Update>");
            package.Write("Schema/create.post", "DROP TABLE IF EXISTS installer_test; CREATE TABLE installer_test (id int); INSERT INTO installer_test VALUES (42);");
            // The installer reads its database connection from this provider setting.
            Provider.Settings["update4u.SPS.DataLayer-databaseConnectString"] = connect;
            package.Initialize();

            Assert.True(package.Run(), string.Join("\n", package.Log));

            Assert.Equal(1, Operations.SchemaProgress);
            // Reads the inserted value and drops the table in one batch. ExecuteScalar returns the
            // first column of the first row.
            using (var connection = new NpgsqlConnection(connect))
            using (var command = new NpgsqlCommand("SELECT id FROM installer_test; DROP TABLE installer_test;", connection))
            {
                connection.Open();
                Assert.Equal(42, command.ExecuteScalar());
            }
        }
    }

    [Fact]
    public void ServicesAndClusterAreStoppedBeforeAndStartedAfterTheFilesAndIisAppsInstalled()
    {
        // The worker is stopped and started, W3SVC is only stopped, cluster group grp1 is
        // restarted, and one web application is installed.
        using (var package = new Package(
            "<Services><Service Name=\"Valnonex.Worker\" Operation=\"StopAndStart\" /><Service Name=\"W3SVC\" Operation=\"StopOnly\" /></Services>" +
            "<Cluster Enabled=\"true\" Name=\"cl01\" User=\"admin\"><Groups><Cluster Name=\"grp1\" Operation=\"Restart\" /></Groups></Cluster>" +
            "<IisApplications><IisApplication Name=\"CustApp\" VirtualPath=\"/cust\" Operation=\"Install\" /></IisApplications>"))
        {
            package.Initialize();
            var before = HostLog.Entries.Count;

            Assert.True(package.Run(), string.Join("\n", package.Log));

            // Expected order: all stops, the group taken offline, the install, then the start and
            // the group brought back online. W3SVC is never started. Restart becomes TakeOffline
            // before the install and BringOnline after it.
            Assert.Equal(new[]
            {
                "service stop Valnonex.Worker", "service stop W3SVC", @"cluster \\cl01\root\mscluster TakeOffline grp1",
                $"iis install {Environment.MachineName} CustApp /cust",
                "service start Valnonex.Worker", @"cluster \\cl01\root\mscluster BringOnline grp1"
            }, HostLog.Entries.Skip(before));
        }
    }

    [Fact]
    public void ThemeFilesGoIntoEachInstalledTheme()
    {
        // Only files ending in .css are taken from Themes\Custom. Blue and Red, each marked by a
        // theme.xml in the target, are the installed themes that must both receive them.
        using (var package = new Package("<Themes><Theme Folder=\"Themes\\Custom\" Filter=\".css\" /></Themes>"))
        {
            package.Write("Themes/Custom/site.css", "css");
            package.Write("Themes/Custom/readme.txt", "txt");
            package.Write("Themes/Blue/theme.xml", "", inTarget: true);
            package.Write("Themes/Red/theme.xml", "", inTarget: true);
            package.Initialize();

            Assert.True(package.Run(), string.Join("\n", package.Log));

            Assert.True(File.Exists(Path.Combine(package.Target, "Themes", "Blue", "site.css")));
            Assert.True(File.Exists(Path.Combine(package.Target, "Themes", "Red", "site.css")));
            Assert.False(File.Exists(Path.Combine(package.Target, "Themes", "Red", "readme.txt")));
        }
    }

    [Fact]
    public void ReportsAndDataSourcesAreDeployedToTheReportServer()
    {
        // Nothing is configured: the rdl and rds files are picked up from the package's Reports
        // folder.
        using (var package = new Package(""))
        {
            package.Write("Reports/Sales/Revenue.rdl", "<Report />");
            package.Write("Reports/Main.rds", "<RptDataSource><Name>Main</Name><ConnectionProperties><Extension>SQL</Extension><ConnectString>Data Source=db</ConnectString></ConnectionProperties></RptDataSource>");
            Provider.Settings["update4u.SPS.ReportingServices-server"] = "http://127.0.0.1/ReportServer";
            Provider.Settings["update4u.SPS.ReportingServices-rootFolder"] = "PELRIDOR";
            package.Initialize();
            var before = HostLog.Entries.Count;

            try
            {
                Assert.True(package.Run(), string.Join("\n", package.Log));
            }
            finally
            {
                // Cleared even when Run fails, so later tests do not deploy to this server.
                Provider.Settings["update4u.SPS.ReportingServices-server"] = null;
            }

            // Data sources come before reports. Each path is the root folder plus the path below
            // Reports without its extension, so Sales/Revenue.rdl becomes /PELRIDOR/Sales/Revenue.
            Assert.Equal(new[] { "report server DataSource /PELRIDOR/Main", "report server Report /PELRIDOR/Sales/Revenue" }, HostLog.Entries.Skip(before));
        }
    }

    [Fact]
    public void ConfigDocumentsAreManipulatedBelowTheirParentLocations()
    {
        // Four locations. The first sets the Value attribute. The second adds a comment to
        // DatabaseSources, and its nested location deletes Source Old. The third appends to
        // Timeout. The fourth sets a path that does not exist.
        using (var package = new Package("<DocManipulations><DocManipulation Document=\"Config\\db.xml\"><Locations>" +
            "<DocManipulationLocation Path=\"Database/DatabaseSources/Source[@Name='StringConnection']/Value\"><Manipulations>" +
            "<DocManipulationEntity Target=\"Attribute\" Operation=\"Set\"><Value>Server=db</Value></DocManipulationEntity></Manipulations></DocManipulationLocation>" +
            "<DocManipulationLocation Path=\"Database/DatabaseSources\"><Manipulations>" +
            "<DocManipulationEntity Target=\"Comment\" Operation=\"Add\"><Value>managed</Value></DocManipulationEntity></Manipulations>" +
            "<Locations><DocManipulationLocation Path=\"Source[@Name='Old']\"><Manipulations>" +
            "<DocManipulationEntity Target=\"Element\" Operation=\"Delete\" /></Manipulations></DocManipulationLocation></Locations></DocManipulationLocation>" +
            "<DocManipulationLocation Path=\"Database/Timeout\"><Manipulations>" +
            "<DocManipulationEntity Target=\"Element\" Operation=\"Append\"><Value>0</Value></DocManipulationEntity></Manipulations></DocManipulationLocation>" +
            "<DocManipulationLocation Path=\"Database/Missing\"><Manipulations>" +
            "<DocManipulationEntity Target=\"Element\" Operation=\"Set\"><Value>x</Value></DocManipulationEntity></Manipulations></DocManipulationLocation>" +
            "</Locations></DocManipulation></DocManipulations>"))
        {
            var file = package.Write("Config/db.xml", "<Database><DatabaseSources><Source Name=\"StringConnection\" Value=\"Server=old\" />" +
                "<Source Name=\"Old\" /></DatabaseSources><Timeout>3</Timeout></Database>", inTarget: true);
            package.Initialize();

            Assert.True(package.Run(), string.Join("\n", package.Log));

            // Worked outcome: Value becomes Server=db, and the comment follows the remaining
            // source. Old is gone because the nested path is resolved below
            // Database/DatabaseSources, and Append turns Timeout 3 into 30.
            Assert.Equal("<Database><DatabaseSources><Source Name=\"StringConnection\" Value=\"Server=db\" /><!--managed--></DatabaseSources>" +
                "<Timeout>30</Timeout></Database>", File.ReadAllText(file));
            // The missing path is the only problem, and it is only a warning at the Configurations
            // step, so Run still returns true.
            var problem = package.Events.Single(a => a.LastError != null);
            Assert.Equal((OperationsStep.Configurations, OperationsLoggingLevel.Warn), (problem.Step, problem.Kind));
            Assert.Contains("Database/Missing", problem.LastError);
        }
    }

    [Fact]
    public void NamedWorkflowsAndComplianceRulesArePublished()
    {
        // These executables have a Name but no Command, and the compliance rule is listed first.
        using (var package = new Package("<ExecuteCommands><Executable Sequence=\"ComplianceRule\" Name=\"Disk space\" />" +
            "<Executable Sequence=\"Workflow\" Name=\"Onboard user\" /><Executable Sequence=\"Workflow\" Name=\"Offboard user\" /></ExecuteCommands>"))
        {
            package.Initialize();
            var before = HostLog.Entries.Count;

            Assert.True(package.Run(), string.Join("\n", package.Log));

            // Workflows are published before the compliance rule, each in configuration order.
            Assert.Equal(new[] { "publish workflow Onboard user", "publish workflow Offboard user", "publish compliancerule Disk space" },
                HostLog.Entries.Skip(before));
        }
    }
}
