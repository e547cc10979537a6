/*
 * Checks the installer's rules on temporary Package folders: required certificates, version
 * limits, file removal before copying, and missing or empty configurations. Each case is judged
 * from the events and log that Package collects during Run. The list and command-line helpers are
 * also called directly. An event with a LastError counts as a problem.
 */
using System;
using System.IO;
using System.Linq;
using Valnonex.CustomizingInstaller.Utility;
using Xunit;

/// <summary>
/// Tests in the "installer" collection run one after another. That matters because Operations, its
/// configuration and its events are static and shared by every Package.
/// </summary>
[Collection("installer")]
public class InstallerRulesTests
{
    [Fact]
    public void AMandatoryCertificateThatIsNotThereEndsTheRunAndAnOptionalOneWarns()
    {
        using (var package = new Package("<RequiredCertificates><Certificate Key=\"CUSTTest\" Presence=\"Optional\" /><Certificate Key=\"CUSTOther\" Presence=\"Mandatory\" /></RequiredCertificates>"))
        {
            package.Initialize();

            Assert.False(package.Run(), string.Join("\n", package.Log));

            var problems = package.Events.Where(a => a.LastError != null).ToList();
            // The optional certificate, listed first, gives a warning. The missing mandatory one
            // gives an error.
            Assert.Equal(new[] { OperationsLoggingLevel.Warn, OperationsLoggingLevel.Error }, problems.Select(a => a.Kind).ToArray());
            // The error event forbids proceeding, consistent with Run returning false.
            Assert.False(problems[1].AllowProceed);
            Assert.Contains("No Certificates were found", problems[1].LastError);
        }
    }

    /// <summary>
    /// Example: 2.9.5 fails against an enforced minimum of 3.0 and only warns when it is
    /// unenforced. The same 2.9.5 passes a maximum of 2.9, because only the parts the limit names
    /// are compared. 2.10 exceeds 2.9 because minor 10 is greater than 9.
    /// </summary>
    [Theory]
    [InlineData("2.9.5", "<MinimumSasmVersion Version=\"3.0\" Enforce=\"true\" />", false, OperationsLoggingLevel.Error)]
    [InlineData("2.9.5", "<MinimumSasmVersion Version=\"3.0\" Enforce=\"false\" />", true, OperationsLoggingLevel.Warn)]
    [InlineData("2.9.5", "<MaximumSasmVersion Version=\"2.9\" Enforce=\"true\" />", true, null)]
    [InlineData("2.10", "<MaximumSasmVersion Version=\"2.9\" Enforce=\"true\" />", false, OperationsLoggingLevel.Error)]
    [InlineData(null, "<MinimumSasmVersion Version=\"3.0\" Enforce=\"true\" />", true, OperationsLoggingLevel.Warn)]
    public void TheTargetVersionIsCheckedAgainstTheLimitsToTheirSignificance(string product, string check, bool completed, OperationsLoggingLevel? problem)
    {
        using (var package = new Package(check))
        {
            package.Initialize();
            // Set after Initialize and before Run. A null product version means none is known, and
            // the last case then expects only a warning even though Enforce is true.
            Operations.ProductVersion = product == null ? null : new Version(product);

            Assert.Equal(completed, package.Run());

            // The nullable cast lets FirstOrDefault give null when no event carries an error,
            // which is what the third case expects.
            Assert.Equal(problem, package.Events.Where(a => a.LastError != null).Select(a => (OperationsLoggingLevel?)a.Kind).FirstOrDefault());
        }
    }

    [Fact]
    public void AnInstalledFileThatMatchesARemovalIsRemovedFirstAndThenCopied()
    {
        // The removal of "." with *.dll matches both installed DLLs. Cust.dll then comes back with
        // the package's content from Root, while Gone.dll has no counterpart and stays removed.
        using (var package = new Package("<FilesToRemove><File Path=\".\" Filter=\"*.dll\" /></FilesToRemove>"))
        {
            package.Write("Root/Cust.dll", "new");
            package.Write("Cust.dll", "old", inTarget: true);
            package.Write("Gone.dll", "old", inTarget: true);
            package.Initialize();

            Assert.True(package.Run(), string.Join("\n", package.Log));

            Assert.Equal("new", File.ReadAllText(Path.Combine(package.Target, "Cust.dll")));
            Assert.False(File.Exists(Path.Combine(package.Target, "Gone.dll")));
        }
    }

    [Fact]
    public void AMissingConfigurationEndsTheRunAtTheStartAndAnEmptyOneInstallsNothing()
    {
        using (var package = new Package(""))
        {
            package.Initialize(Path.Combine(package.Source, "Missing.xml"));
            Assert.False(package.Run(), string.Join("\n", package.Log));
            // Single also proves that exactly one problem was raised, and that it came at the
            // Start step.
            Assert.Equal(OperationsStep.Start, package.Events.Single(a => a.LastError != null).Step);

            File.WriteAllText(Path.Combine(package.Source, "Empty.xml"), "<InstallerConfiguration Culture=\"de\" />");
            package.Initialize(Path.Combine(package.Source, "Empty.xml"));
            Assert.Equal("de", Operations.Configuration.DefaultLanguage.TwoLetterISOLanguageName);
            package.Events.Clear();
            Assert.True(package.Run(), string.Join("\n", package.Log));
            Assert.DoesNotContain(package.Events, a => a.LastError != null);
            Assert.Empty(Directory.GetFileSystemEntries(package.Target));
        }
    }

    [Fact]
    public void ServiceListsAndCommandLinesKeepWhatIsDistinct()
    {
        var services = new ServiceReference.List();
        services.AddIfNew(new ServiceReference("Spooler"), ServiceReference.EqualityComparerInstance);
        services.AddIfNew(new ServiceReference("Dhcp"), ServiceReference.EqualityComparerInstance);
        services.AddIfNew(new ServiceReference("W3SVC"), ServiceReference.EqualityComparerInstance);
        // Rejected as a duplicate: the comparer counts this display name as the same service as
        // W3SVC.
        services.AddIfNew(new ServiceReference("World Wide Web Publishing Service"), ServiceReference.EqualityComparerInstance);
        Assert.Equal(new[] { "Spooler", "Dhcp", "W3SVC" }, services.Select(a => a.Name));

        var numbers = new System.Collections.Generic.List<int> { 1 };
        // Without a comparer, default equality applies: 0 is appended, the second 1 is skipped,
        // and insertion order is kept.
        numbers.AddIfNew(0);
        numbers.AddIfNew(1);
        Assert.Equal(new[] { 1, 0 }, numbers);

        // A quoted part stays one argument without its quotes. Backslashes, trailing ones
        // included, pass through unchanged.
        Assert.Equal(new[] { "robocopy", @"C:\Data\", @"D:\Back up", @"\\server\share\" },
            @"robocopy C:\Data\ ""D:\Back up"" \\server\share\".SplitCommand());
    }
}
