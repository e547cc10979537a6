/*
 * Gives each test its own temporary package and target folders and writes files into either. It
 * also wraps the static Operations calls: Initialize passes unattended command-line arguments, and
 * Run subscribes to the static events only for the length of one run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valnonex.CustomizingInstaller.Utility;

// A package folder with its InstallerConfiguration.xml and an empty target folder, both temporary;
// Run initializes the installer unattended on them and collects the log lines.
public sealed class Package : IDisposable
{
    public readonly string Source, Target;
    public readonly List<string> Log = new List<string>();
    public readonly List<Operations.RunEventArgs> Events = new List<Operations.RunEventArgs>();

    public Package(string configurationBody)
    {
        // A new GUID per instance keeps concurrent and leftover folders apart; Dispose deletes
        // this root with everything below it.
        var root = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
        Source = Path.Combine(root, "package");
        Target = Path.Combine(root, "target");
        Directory.CreateDirectory(Source);
        Directory.CreateDirectory(Target);
        File.WriteAllText(Path.Combine(Source, "InstallerConfiguration.xml"),
            "<InstallerConfiguration><Project Company=\"Test\" Feature=\"Feature\" />" + configurationBody + "</InstallerConfiguration>");
    }

    public string Write(string relative, string text, bool inTarget = false)
    {
        var path = Path.Combine(inTarget ? Target : Source, relative);
        // Parent folders are created first, so nested relative paths work in both folders.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public void Initialize(string configFile = null)
    {
        Operations.Initialize(new[] { "/unattended", "/config:" + (configFile ?? Path.Combine(Source, "InstallerConfiguration.xml")), "/target:" + Target });
    }

    public bool Run()
    {
        // The handlers are removed in finally because the events are static. Left attached, they
        // would keep filling this Package's lists during later tests, even after a Run that threw.
        EventHandler<OperationsLogger.LogEventArgs> log = (s, e) => Log.Add(e.Message);
        EventHandler<Operations.RunEventArgs> running = (s, e) => Events.Add(e);
        OperationsLogger.Logging += log;
        Operations.Running += running;
        try { return Operations.Run(); }
        finally
        {
            OperationsLogger.Logging -= log;
            Operations.Running -= running;
        }
    }

    public void Dispose() => Directory.Delete(Path.GetDirectoryName(Source), true);
}
