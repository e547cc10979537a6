/*
 * Initialize gathers command-line switches, the XML configuration, the product's uninstall
 * registry entry and the settings provider into static state, and it must run before Run, since
 * Steps stays empty until then. Run then walks Steps by index, and each step reads that shared
 * state and the file tree from Folder.Build. Every problem passes through Report, which raises
 * Running with a RunEventArgs whose Proceed a handler may change; a step that returns false ends
 * the loop. ProgressMax sums two units per step with the schema items and the file items counted
 * in Initialize.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Valnonex.CustomizingInstaller.DataContracts;
using Valnonex.CustomizingInstaller.Hosts;
using Valnonex.CustomizingInstaller.Services;

namespace Valnonex.CustomizingInstaller.Utility
{
    /// <summary>
    /// The installer's core: reads the configuration (Initialize) and runs the installation steps in
    /// the order of <see cref="OperationsStep"/> (Run), reporting each step and each problem through
    /// the Running event and its lines through <see cref="OperationsLogger"/>.
    /// </summary>
    public static class Operations
    {
        /// <summary>
        /// Looked for beside the program unless /config names another file; the log file takes the
        /// same name with the extension .log.
        /// </summary>
        public const string ConfigurationFileName = "InstallerConfiguration.xml";
        /// <summary>
        /// Read in Initialize for the install folder (InstallLocation) and the product version
        /// (DisplayVersion), below HKEY_LOCAL_MACHINE.
        /// </summary>
        private const string UninstallKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Valnonex";
        /// <summary>
        /// Keys of the settings provider whose values fill SpsConfig.
        /// </summary>
        private const string ConnectStringSetting = "update4u.SPS.DataLayer-databaseConnectString";
        private const string ConnectorSetting = "update4u.SPS.DataLayer-databaseConnector";

        /// <summary>
        /// Delete items come from the configured removals and Copy items from the package; the
        /// CopyFiles step handles all Delete items first.
        /// </summary>
        public enum FileOperation
        {
            Copy,
            Delete
        }

        /// <summary>
        /// Run marks the start of a step and every problem; Stop is raised once, at the end of Run.
        /// </summary>
        public enum Processing
        {
            Run,
            Stop
        }

        /// <summary>
        /// Initialize creates one per OperationsStep value.
        /// </summary>
        public class StepInfo
        {
            public OperationsStep Step { get; }

            /// <summary>1 once the schema step is done, so its items count into the progress.</summary>
            public int AddSchema { get; }

            /// <summary>1 once the files are copied, so they count into the progress.</summary>
            public int AddFiles { get; }

            internal StepInfo(OperationsStep step)
            {
                Step = step;
                // The comparisons use the enum's underlying values, so the results depend on the
                // declaration order of OperationsStep.
                AddSchema = step > OperationsStep.Schema ? 1 : 0;
                AddFiles = step > OperationsStep.CopyFiles ? 1 : 0;
            }
        }

        /// <summary>
        /// Index is the step's position in Steps, and Steps.Count for the final Stop event;
        /// LastError and Exception are set only for problems.
        /// </summary>
        public class RunEventArgs : EventArgs
        {
            public OperationsStep Step { get; }
            public Processing Process { get; }
            public int Index { get; }
            public string LastError { get; }
            public OperationsLoggingLevel Kind { get; }
            public Exception Exception { get; }
            public bool AllowProceed { get; }
            /// <summary>
            /// A handler of Running may change this; Report honours true only when AllowProceed is
            /// true.
            /// </summary>
            public bool Proceed { get; set; }

            public RunEventArgs(OperationsStep step, Processing process, int index, OperationsLoggingLevel kind = OperationsLoggingLevel.Info,
                string lastError = null, Exception exception = null, bool allowProceed = true)
            {
                Step = step;
                Process = process;
                Index = index;
                Kind = kind;
                LastError = lastError;
                Exception = exception;
                AllowProceed = allowProceed;
                // Without a window to ask, warnings are passed and errors end the run.
                Proceed = allowProceed && kind != OperationsLoggingLevel.Error;
            }
        }

        /// <summary>
        /// Filled in Initialize from the settings provider's connect string and connector entries.
        /// </summary>
        public class SpsConfiguration
        {
            public ConnectionString ConnectString { get; set; }
            public string Connector { get; set; }
        }

        /// <summary>
        /// Pairs an IIS application with an optional web service; Webservice prefers the service's
        /// FullName over its Asmx and is null without a service.
        /// </summary>
        public class IisItem
        {
            public IisApplication App { get; }
            public IisWebservice Service { get; }
            public ImageSource Icon { get; set; }
            /// <summary>
            /// App must not be null, or these properties throw a NullReferenceException.
            /// </summary>
            public string Name => App.Name;
            public string VirtualPath => App.VirtualPath;
            public string Webservice => Service?.FullName ?? Service?.Asmx;

            public IisItem(IisApplication app, IisWebservice service)
            {
                App = app;
                Service = service;
            }
        }

        public class InfoItem
        {
            public ImageSource Icon { get; set; }
            public string Name { get; set; }
            public string Value { get; set; }
            public string Info { get; set; }

            /// <summary>
            /// The four-argument Add lets a collection initializer list rows as { name, value,
            /// info, icon }.
            /// </summary>
            public class List : List<InfoItem>
            {
                public void Add(string name, string value, string info, ImageSource icon) =>
                    Add(new InfoItem { Name = name, Value = value, Info = info, Icon = icon });
            }
        }

        public class ServiceItem
        {
            public ImageSource Icon { get; set; }
            public string Name { get; set; }
            public string Value { get; set; }
            public ServiceReferenceOperation Operation { get; set; }
            /// <summary>
            /// Empty for None, so rows without an operation show no text; any other value shows its
            /// description form.
            /// </summary>
            public string OperationName => Operation == ServiceReferenceOperation.None ? "" : Operation.ToString(EnumStringChoice.Description);

            /// <summary>
            /// The row's Name is the reference's ToString() text and its Value the service name.
            /// </summary>
            public ServiceItem(ServiceReference service, ImageSource icon) : this(service.ToString(), service.Name, service.Operation, icon) { }

            public ServiceItem(string name, string value, ServiceReferenceOperation operation, ImageSource icon)
            {
                Name = name;
                Value = value;
                Operation = operation;
                Icon = icon;
            }

            public class List : List<ServiceItem>
            {
                public void Add(string name, string value, ServiceReferenceOperation operation, ImageSource icon) =>
                    Add(new ServiceItem(name, value, operation, icon));
            }
        }

        public class ExecItem
        {
            public ImageSource Icon { get; set; }
            public ExecutableSequence Sequence { get; set; }
            public string SequenceName => Sequence.ToString(EnumStringChoice.Description);
            public string Name { get; set; }
            public string Parameters { get; set; }

            public class List : List<ExecItem>
            {
                /// <summary>
                /// Takes the executable's display name and display parameters rather than its raw
                /// command and arguments.
                /// </summary>
                public void Add(Executable executable, ImageSource icon) =>
                    Add(executable.Sequence, executable.DisplayName, executable.DisplayParameters, icon);

                public void Add(ExecutableSequence sequence, string name, string parameters, ImageSource icon) =>
                    Add(new ExecItem { Sequence = sequence, Name = name, Parameters = parameters, Icon = icon });
            }
        }

        /// <summary>
        /// Raised with a null sender on the thread that calls Run; handlers run before the step
        /// goes on and may set Proceed.
        /// </summary>
        public static event EventHandler<RunEventArgs> Running;

        /// <summary>
        /// Its main module's file name is handed to the certificate check; when null, that check
        /// gets a null path.
        /// </summary>
        public static Process CurrentProcess { get; set; }

        public static bool Unattended { get; private set; }

        public static string ConfigurationFile { get; private set; }

        public static bool ConfigurationLoaded { get; private set; }

        public static InstallerConfiguration Configuration { get; private set; } = new InstallerConfiguration();

        /// <summary>The package folder: the configuration's SourcePath, relative to the configuration file.</summary>
        public static string SourceDir { get; private set; }

        /// <summary>
        /// Taken from /target, else from the registry's InstallLocation; null when neither gives a
        /// value.
        /// </summary>
        public static string TargetDir { get; set; }

        /// <summary>
        /// The local machine name, used as the host for installing and removing IIS applications.
        /// </summary>
        public static string AppHost { get; set; }

        /// <summary>
        /// Null when the registry value is missing or is not a valid version, and CheckVersions
        /// then only warns.
        /// </summary>
        public static Version ProductVersion { get; set; }

        public static SpsConfiguration SpsConfig { get; private set; }

        public static Folder RootFolder { get; private set; } = new Folder();

        public static List<StepInfo> Steps { get; private set; } = new List<StepInfo>();

        public static int SchemaProgress { get; private set; }

        public static int FilesProgress { get; private set; }

        /// <summary>
        /// E.g. 15 steps, 40 schema items and 200 file items give 2 * 15 + 40 + 200 = 270.
        /// </summary>
        public static int ProgressMax => 2 * Steps.Count + SchemaProgress + FilesProgress;

        /// <summary>
        /// Reads the arguments (/unattended, /target:FOLDER, /config:FILE, /debug), the
        /// configuration file (default: InstallerConfiguration.xml beside the program) and what
        /// the steps will work on.
        /// </summary>
        public static void Initialize(string[] args)
        {
            var programDir = AppDomain.CurrentDomain.BaseDirectory;
            // The switches are reset first, so a second call starts again from the defaults.
            Unattended = false;
            OperationsLogger.DebugEnabled = false;
            ConfigurationFile = Path.Combine(programDir, ConfigurationFileName);
            TargetDir = null;
            foreach (var arg in args ?? new string[0])
            {
                // Only the first colon splits name from value, e.g. "/target:C:\Apps" gives the
                // name "target" and the value "C:\Apps"; a leading '/' or '-' is stripped and the
                // name lower-cased, so "-Debug" matches too.
                var colon = arg.IndexOf(':');
                var name = (colon > 0 ? arg.Substring(0, colon) : arg).TrimStart('/', '-').ToLowerInvariant();
                // Quotes are trimmed at both ends of the value; a switch without a colon gets a
                // null value, and unknown names are ignored.
                var value = colon > 0 ? arg.Substring(colon + 1).Trim('"') : null;
                if (name == "unattended")
                    Unattended = true;
                else if (name == "debug")
                    OperationsLogger.DebugEnabled = true;
                else if (name == "target")
                    TargetDir = value;
                else if (name == "config")
                    ConfigurationFile = Path.GetFullPath(value);
            }

            // A missing file yields an empty configuration instead of an exception; the Start step
            // then reports it and stops the run.
            ConfigurationLoaded = File.Exists(ConfigurationFile);
            Configuration = ConfigurationLoaded ? ReadConfiguration(ConfigurationFile) : new InstallerConfiguration();
            // E.g. C:\Setup\InstallerConfiguration.xml logs to
            // C:\Setup\InstallerConfiguration.log.
            OperationsLogger.LogFile = Path.ChangeExtension(ConfigurationFile, ".log");
            // E.g. a configuration in C:\Setup\Cfg with SourcePath "..\Package" gives
            // C:\Setup\Package; a null SourcePath gives the configuration's own folder.
            SourceDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ConfigurationFile), Configuration.SourcePath ?? ""));

            // OpenSubKey returns null for a missing key, and the null-conditional reads then leave
            // both values null; a /target value takes precedence over InstallLocation.
            using (var key = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                TargetDir = TargetDir ?? key?.GetValue("InstallLocation") as string;
                ProductVersion = Version.TryParse(key?.GetValue("DisplayVersion") as string, out var version) ? version : null;
            }
            AppHost = Environment.MachineName;
            SpsConfig = new SpsConfiguration
            {
                ConnectString = update4u.SPS.Config.Provider.Settings[ConnectStringSetting],
                Connector = update4u.SPS.Config.Provider.Settings[ConnectorSetting]
            };

            SchemaProgress = 0;
            // Each collection's index file is expected in the package folder under the
            // collection's name plus ".xml"; a missing index gives an empty item list and adds
            // nothing to the progress.
            foreach (var collection in Configuration.Schemas ?? new SchemaCollection[0])
            {
                collection.SourceIndex = Path.Combine(SourceDir, collection.Name + ".xml");
                collection.SchemaItems = File.Exists(collection.SourceIndex) ? Schema.LoadOldCollection(collection.SourceIndex) : new List<SchemaCollectionItem>();
                SchemaProgress += collection.SchemaItems.Count;
            }

            // The package's "Root" folder mirrors the target folder, and the removals from
            // FilesToRemove are resolved against the target.
            RootFolder = Folder.Build("Root", Path.Combine(SourceDir, "Root"), TargetDir, Configuration.FilesToRemove);
            // Counts copies and removals alike, one unit per item.
            FilesProgress = RootFolder.AllFiles.Count();
            // Enum.GetValues returns the values sorted by their underlying value, so this fixes
            // the run order, including Finished as a step of its own.
            Steps = Enum.GetValues(typeof(OperationsStep)).Cast<OperationsStep>().Select(a => new StepInfo(a)).ToList();
        }

        private static InstallerConfiguration ReadConfiguration(string file)
        {
            // A malformed file makes Deserialize throw InvalidOperationException, which Initialize
            // does not catch.
            using (var stream = File.OpenRead(file))
                return (InstallerConfiguration)new XmlSerializer(typeof(InstallerConfiguration)).Deserialize(stream);
        }

        /// <summary>Writes the configuration back to its file (after the cluster or an IIS application was edited).</summary>
        public static void WriteSettings()
        {
            // File.Create overwrites the existing file, so it holds only what serializing
            // Configuration produces.
            using (var stream = File.Create(ConfigurationFile))
                new XmlSerializer(typeof(InstallerConfiguration)).Serialize(stream, Configuration);
        }

        /// <summary>Runs all steps in order; false when a step ended the installation.</summary>
        public static bool Run()
        {
            var completed = true;
            // Once a step returns false, or its exception is not passed by a handler, no further
            // step runs.
            for (var index = 0; index < Steps.Count && completed; index++)
            {
                var step = Steps[index].Step;
                // Set before the step runs so that the output lines logged by Execute carry this
                // step.
                OperationsLogger.CurrentLoggingStep = step;
                // The start event has the kind Info and nothing reads its Proceed.
                Running?.Invoke(null, new RunEventArgs(step, Processing.Run, index));
                OperationsLogger.EmitLog(step, OperationsLoggingLevel.Info, step.ToString(EnumStringChoice.Description));
                try
                {
                    completed = RunStep(step, index);
                }
                catch (Exception ex)
                {
                    // An exception that escapes a step becomes an Error problem; its default
                    // Proceed is false, but a handler can set it to true to go on with the next
                    // step.
                    completed = Report(step, index, OperationsLoggingLevel.Error, ex.Message, ex);
                }
            }
            OperationsLogger.EmitLog(OperationsStep.Finished, completed ? OperationsLoggingLevel.Info : OperationsLoggingLevel.Error,
                completed ? "Installation finished." : "Installation stopped.");
            Running?.Invoke(null, new RunEventArgs(OperationsStep.Finished, Processing.Stop, Steps.Count));
            return completed;
        }

        /// <summary>Tells of a problem; true when the installation goes on.</summary>
        private static bool Report(OperationsStep step, int index, OperationsLoggingLevel kind, string message, Exception exception = null, bool allowProceed = true)
        {
            OperationsLogger.EmitLog(step, kind, message, exception);
            var args = new RunEventArgs(step, Processing.Run, index, kind, message, exception, allowProceed);
            Running?.Invoke(null, args);
            // Both must hold, e.g. a missing configuration in the Start step passes allowProceed
            // false, so the run stops even if a handler sets Proceed to true.
            return args.Proceed && allowProceed;
        }

        private static bool RunStep(OperationsStep step, int index)
        {
            // Captures step and index, so the helper methods only take the kind, message,
            // exception and allowProceed.
            bool Problem(OperationsLoggingLevel kind, string message, Exception exception = null, bool allowProceed = true) =>
                Report(step, index, kind, message, exception, allowProceed);

            switch (step)
            {
                case OperationsStep.Start:
                    // Both Start checks pass allowProceed false, so neither a missing
                    // configuration nor a missing target folder can be passed by a handler.
                    if (!ConfigurationLoaded)
                        return Problem(OperationsLoggingLevel.Error, $"The installer configuration {ConfigurationFile} was not found.", null, false);
                    if (string.IsNullOrWhiteSpace(TargetDir) || !Directory.Exists(TargetDir))
                        return Problem(OperationsLoggingLevel.Error, $"The target folder '{TargetDir}' does not exist.", null, false);
                    // Configuration.Project must be set here, since its members are read without a
                    // null check.
                    OperationsLogger.EmitLog(step, OperationsLoggingLevel.Info, $"{Configuration.Project.Feature} ({Configuration.Project.Company}) into {TargetDir}");
                    return true;

                case OperationsStep.Certificates:
                    foreach (var reference in Configuration.RequiredCertificates ?? new CertificateReference[0])
                    {
                        // A failed Mandatory certificate is an Error that cannot be passed; any
                        // other presence gives a warning, which by default lets the run go on.
                        var result = Certificate.CheckLicense(null, CurrentProcess?.MainModule?.FileName, TargetDir, reference.Key);
                        if (!result.Ok && !Problem(reference.Presence == CertificatePresence.Mandatory ? OperationsLoggingLevel.Error : OperationsLoggingLevel.Warn,
                                $"Certificate '{reference.Key}': {result.Message}", null, reference.Presence != CertificatePresence.Mandatory))
                            return false;
                    }
                    return true;

                case OperationsStep.TargetVersion:
                    return CheckVersions(Problem);

                case OperationsStep.StopServices:
                case OperationsStep.StartServices:
                    // The services and cluster steps each take a new trace listener on every run.
                    ServiceManager.FileListener = OperationsLogger.CreateTraceListener();
                    // Seconds become milliseconds, e.g. ServicesTimeOut 30 gives 30000; zero or a
                    // negative value gives 60000.
                    var timeout = 1000 * (Configuration.ServicesTimeOut > 0 ? Configuration.ServicesTimeOut : 60);
                    // Services with the operation None are skipped; the stop step stops every
                    // other service, while the start step restarts only those marked StopAndStart.
                    foreach (var service in Configuration.Services.Where(a => a.Operation != ServiceReferenceOperation.None))
                    {
                        try
                        {
                            if (step == OperationsStep.StopServices)
                                ServiceManager.StopService(service.Name, timeout);
                            else if (service.Operation == ServiceReferenceOperation.StopAndStart)
                                ServiceManager.StartService(service.Name, timeout);
                        }
                        catch (Exception ex)
                        {
                            if (!Problem(OperationsLoggingLevel.Error, ex.Message, ex))
                                return false;
                        }
                    }
                    return true;

                case OperationsStep.StopCluster:
                case OperationsStep.StartCluster:
                    // No cluster work is done when the cluster is absent or disabled, and only
                    // groups marked Restart are taken offline and back online.
                    var descriptor = Configuration.Cluster;
                    if (descriptor == null || !descriptor.Enabled)
                        return true;
                    var cluster = new Cluster(descriptor.User, descriptor.Password, descriptor.Name) { FileListener = OperationsLogger.CreateTraceListener() };
                    foreach (var group in (descriptor.Groups ?? new ClusterGroup[0]).Where(a => a.Operation == ClusterOperation.Restart))
                    {
                        try
                        {
                            if (step == OperationsStep.StopCluster)
                                cluster.TakeClusterGroupOffline(group.Name);
                            else
                                cluster.TakeClusterGroupOnline(group.Name);
                        }
                        catch (Exception ex)
                        {
                            if (!Problem(OperationsLoggingLevel.Error, ex.Message, ex))
                                return false;
                        }
                    }
                    return true;

                case OperationsStep.BackupFiles:
                    // Only the paths that CopyFiles will remove are archived, and nothing is
                    // archived without such paths or without a BackupPath.
                    var removed = RootFolder.AllFiles.Where(a => a.Operation == FileOperation.Delete).Select(a => a.FullName).ToArray();
                    if (removed.Length == 0 || string.IsNullOrWhiteSpace(Configuration.BackupPath))
                        return true;
                    var backupDir = Path.Combine(TargetDir, Configuration.BackupPath);
                    Directory.CreateDirectory(backupDir);
                    var listener = OperationsLogger.CreateTraceListener();
                    // The archive goes to TargetDir\BackupPath, named with a yyyyMMdd_HHmmss
                    // timestamp, the company and the feature; the listener is passed by ref, so
                    // the helper may replace it.
                    ZipHelper.CreateArchive(removed, backupDir,
                        $"{DateTime.Now:yyyyMMdd_HHmmss}_{Configuration.Project.Company}_{Configuration.Project.Feature}_Backup.zip", ref listener);
                    return true;

                case OperationsStep.ExecutionPolicies:
                    // Only logs the policy; Execute puts it on the command line of each PowerShell
                    // script.
                    OperationsLogger.EmitLog(step, OperationsLoggingLevel.Info,
                        $"PowerShell scripts run with execution policy {Configuration.PowerShellExecutionPolicy.Required}.");
                    return true;

                case OperationsStep.Schema:
                    return ImportSchemas(Problem);

                case OperationsStep.CopyFiles:
                    // OrderBy is stable, so all removals run first and copies keep their tree
                    // order; removing afterwards could delete files just copied below a removed
                    // folder.
                    foreach (var file in RootFolder.AllFiles.OrderBy(a => a.Operation == FileOperation.Delete ? 0 : 1))
                    {
                        try
                        {
                            TransferFile(file);
                        }
                        catch (Exception ex)
                        {
                            if (!Problem(OperationsLoggingLevel.Error, $"{file.TargetName}: {ex.Message}", ex))
                                return false;
                        }
                    }
                    return true;

                case OperationsStep.Themes:
                    var themeListener = OperationsLogger.CreateTraceListener();
                    foreach (var theme in Configuration.Themes ?? new Theme[0])
                    {
                        // E.g. Folder "Web\Themes\Custom" copies SourceDir\Web\Themes\Custom into
                        // every sub-folder of TargetDir\Web\Themes.
                        var folder = theme.Folder.Replace('\\', Path.DirectorySeparatorChar);
                        var source = Path.Combine(SourceDir, folder);
                        var themesDir = Path.GetDirectoryName(Path.Combine(TargetDir, folder));
                        if (!Directory.Exists(source) || !Directory.Exists(themesDir))
                        {
                            // The message names the source folder if it is missing, else the
                            // themes folder; as a warning it goes on by default.
                            if (!Problem(OperationsLoggingLevel.Warn, $"Theme folder '{(Directory.Exists(source) ? themesDir : source)}' does not exist."))
                                return false;
                            continue;
                        }
                        // Without a filter ".*" is used; several filters are separated by commas.
                        var filters = (theme.Filter ?? ".*").SplitTrimmedString(',');
                        foreach (var themeDir in Directory.GetDirectories(themesDir))
                            SetupFileManager.Copy(source, themeDir, ref themeListener, filters);
                    }
                    return true;

                case OperationsStep.Configurations:
                    // A manipulation that reports a problem not passed ends the step, and its
                    // exceptions become Error problems.
                    foreach (var manipulation in Configuration.DocPokes)
                    {
                        try
                        {
                            if (!ManipulateDocument(manipulation, Problem))
                                return false;
                        }
                        catch (Exception ex)
                        {
                            if (!Problem(OperationsLoggingLevel.Error, $"{manipulation.Document}: {ex.Message}", ex))
                                return false;
                        }
                    }
                    // An application is installed with the physical path TargetDir\Name;
                    // exceptions here are not caught in the loop and reach Run's catch.
                    foreach (var app in Configuration.IisApps)
                    {
                        if (app.Operation == IisOperation.Install)
                            IisHost.InstallApplication(AppHost, app.Name, app.VirtualPath, Path.Combine(TargetDir, app.Name));
                        else if (app.Operation == IisOperation.Remove)
                            IisHost.RemoveApplication(AppHost, app.Name);
                    }
                    return true;

                case OperationsStep.PublishWorkflows:
                case OperationsStep.PublishComplianceRules:
                    // Runs the executables whose Sequence maps to this step through ToStep;
                    // Workflow entries are published as workflows, all others as compliance rules.
                    foreach (var executable in Configuration.ExecuteCommands.Where(a => a.Sequence.ToStep() == step))
                    {
                        try
                        {
                            if (executable.Sequence == ExecutableSequence.Workflow)
                                PlatformHost.PublishWorkflow(executable.Name);
                            else
                                PlatformHost.PublishComplianceRule(executable.Name);
                            OperationsLogger.EmitLog(step, OperationsLoggingLevel.Info, $"'{executable.Name}' published.");
                        }
                        catch (Exception ex)
                        {
                            if (!Problem(OperationsLoggingLevel.Error, $"'{executable.Name}' was not published: {ex.Message}", ex))
                                return false;
                        }
                    }
                    return true;

                case OperationsStep.Reports:
                    return DeployReports(Problem);

                case OperationsStep.Finished:
                    return true;

                default:
                    // Every other step runs the executables mapped to it, e.g. a script that exits
                    // with 3 reports "... failed with exit code 3."; when an exception was
                    // captured, the exit code is left out.
                    foreach (var executable in Configuration.ExecuteCommands.Where(a => a.Sequence.ToStep() == step))
                    {
                        var result = Execute(executable);
                        if (!result.Return && !Problem(OperationsLoggingLevel.Error,
                                $"{executable.DisplayName} failed{(result.Exception == null ? $" with exit code {result.ExitCode}" : "")}.", result.Exception))
                            return false;
                    }
                    return true;
            }
        }

        private static bool CheckVersions(Func<OperationsLoggingLevel, string, Exception, bool, bool> problem)
        {
            // An enforced check is an Error that cannot be passed; an unenforced one is a warning
            // a handler may stop.
            bool Check(VersionCheck check, string message) =>
                problem(check.Enforce ? OperationsLoggingLevel.Error : OperationsLoggingLevel.Warn, message, null, !check.Enforce);

            var dotNet = Configuration.MinimumDotNetVersion;
            // The .NET check runs only when a minimum is configured.
            if (dotNet?.Value != null && !DotNetVersion.MinVersionInstalled(dotNet.Value) && !Check(dotNet, $".NET Framework {dotNet} or higher is needed."))
                return false;

            var min = Configuration.MinimumSasmVersion;
            var max = Configuration.MaximumSasmVersion;
            // Without either bound no product version is needed, and without a detected version
            // the run only warns and goes on.
            if (min?.Value == null && max?.Value == null)
                return true;
            if (ProductVersion == null)
                return problem(OperationsLoggingLevel.Warn, "The installed product version was not detected.", null, true);
            // The lower bound is checked before the upper one, and each failing bound is reported
            // through Check.
            if (min?.Value != null && ProductVersion.CompareTo(min.Value, min.Value.Significance()) < 0 &&
                !Check(min, $"The installed version {ProductVersion} is lower than {min}."))
                return false;
            if (max?.Value != null && ProductVersion.CompareTo(max.Value, max.Value.Significance()) > 0 &&
                !Check(max, $"The installed version {ProductVersion} is higher than {max}."))
                return false;
            return true;
        }

        /// <summary>
        /// Uses the SourceIndex and SchemaItems set in Initialize; a missing index is a warning,
        /// and missing item files are only noted in the schema log.
        /// </summary>
        private static bool ImportSchemas(Func<OperationsLoggingLevel, string, Exception, bool, bool> problem)
        {
            var log = new OperationsSchemaLog();
            foreach (var collection in Configuration.Schemas ?? new SchemaCollection[0])
            {
                if (!File.Exists(collection.SourceIndex))
                {
                    if (!problem(OperationsLoggingLevel.Warn, $"Schema definition {collection.SourceIndex} was not found.", null, true))
                        return false;
                    continue;
                }
                foreach (var item in collection.SchemaItems.Where(a => !a.FileExists))
                    log.Warning($"Schema file {item.FilePath} is missing.");
                log.Info($"Importing {collection.FullName} ({collection.SchemaItems.Count} items).");
                var listener = OperationsLogger.CreateTraceListener();
                // The listener is removed from Trace.Listeners in the finally, also when the
                // import throws or a problem ends the loop.
                SchemaUpdateManager.Trace = listener;
                try
                {
                    // A false result and an exception both become Error problems that a handler
                    // may pass with Proceed.
                    if (!SchemaUpdateManager.UpdateSchema(collection.SourceIndex, SourceDir, TargetDir) &&
                        !problem(OperationsLoggingLevel.Error, $"Schema {collection.FullName} was not imported.", null, true))
                        return false;
                }
                catch (Exception ex)
                {
                    if (!problem(OperationsLoggingLevel.Error, $"Schema {collection.FullName}: {ex.Message}", ex, true))
                        return false;
                }
                finally
                {
                    Trace.Listeners.Remove(listener);
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the manipulations of one XML document below the target folder: each location's Path
        /// selects nodes below those of its parent location (the document for the first level), and
        /// each entity sets, adds, deletes or appends Value to the selected element's text, to the
        /// attribute that the last path segment names, or to a comment of the element.
        /// </summary>
        private static bool ManipulateDocument(DocManipulation manipulation, Func<OperationsLoggingLevel, string, Exception, bool, bool> problem)
        {
            // The document path is relative to the target folder, with backslashes turned into the
            // platform separator; a missing document is a warning.
            var file = Path.Combine(TargetDir, (manipulation.Document ?? "").Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(file))
                return problem(OperationsLoggingLevel.Warn, $"Config document {file} was not found.", null, true);
            // PreserveWhitespace keeps the file's layout when it is saved again.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.Load(file);
            // The document itself is the parent set of the first level; on a stopped manipulation
            // the file on disk stays unchanged, since Save runs only afterwards.
            if (!ManipulateLocations(new XmlNode[] { document }, manipulation.Locations, file, problem))
                return false;
            document.Save(file);
            OperationsLogger.EmitLog(OperationsStep.Configurations, OperationsLoggingLevel.Info, $"Config document {file} changed.");
            return true;
        }

        private static bool ManipulateLocations(IList<XmlNode> parents, DocManipulationLocation[] locations, string file,
            Func<OperationsLoggingLevel, string, Exception, bool, bool> problem)
        {
            // An empty path selects the parents themselves; otherwise the XPath runs below each
            // parent and the results are joined.
            List<XmlNode> Select(string path) => string.IsNullOrEmpty(path)
                ? parents.ToList()
                : parents.SelectMany(a => a.SelectNodes(path).Cast<XmlNode>()).ToList();

            foreach (var location in locations ?? new DocManipulationLocation[0])
            {
                bool NotFound() => problem(OperationsLoggingLevel.Warn, $"Path '{location.Path}' was not found in {file}.", null, true);

                var nodes = Select(location.Path);
                // The last '/' splits the element path from the attribute name, e.g.
                // "configuration/appSettings/add/@value" targets the attribute "value" on the
                // nodes of "configuration/appSettings/add".
                var slash = (location.Path ?? "").LastIndexOf('/');
                foreach (var entity in location.Manipulations ?? new DocManipulationEntity[0])
                {
                    var attribute = entity.Target == DocManipulationTarget.Attribute ? location.Path.Substring(slash + 1).TrimStart('@') : null;
                    // For an attribute, the elements are selected by the path without its last
                    // segment; a path without '/', e.g. "@value", uses the parents.
                    var targets = attribute == null ? nodes : Select(slash < 0 ? "" : location.Path.Substring(0, slash));
                    // An entity without targets gives a warning and, if that passes, the next
                    // entity is tried.
                    if (targets.Count == 0)
                    {
                        if (!NotFound())
                            return false;
                        continue;
                    }
                    foreach (var node in targets)
                        Manipulate(node, entity, attribute);
                }
                // Child locations with no nodes to search give a warning; otherwise the recursion
                // runs with the nodes, and null child locations return true at once.
                if (location.Locations != null && nodes.Count == 0)
                {
                    if (!NotFound())
                        return false;
                }
                else if (!ManipulateLocations(nodes, location.Locations, file, problem))
                    return false;
            }
            return true;
        }

        private static void Manipulate(XmlNode node, DocManipulationEntity entity, string attribute)
        {
            // A null Value counts as empty text.
            var value = entity.Value ?? "";
            if (entity.Operation == DocManipulationOperation.None)
                return;
            if (attribute != null)
            {
                // Attribute targets must be elements, or the cast throws InvalidCastException.
                var element = (XmlElement)node;
                // Delete removes and Append extends the value (from empty when missing), e.g. "a;"
                // plus "x" gives "a;x"; Set always writes, Add only when the attribute is missing,
                // and any other operation leaves an existing attribute alone.
                if (entity.Operation == DocManipulationOperation.Delete)
                    element.RemoveAttribute(attribute);
                else if (entity.Operation == DocManipulationOperation.Append)
                    element.SetAttribute(attribute, element.GetAttribute(attribute) + value);
                else if (entity.Operation == DocManipulationOperation.Set || !element.HasAttribute(attribute))
                    element.SetAttribute(attribute, value);
            }
            else if (entity.Target == DocManipulationTarget.Comment)
            {
                // Only direct child comments count; Delete with an empty value removes all of
                // them, otherwise those whose trimmed text equals the trimmed value.
                var comments = node.ChildNodes.OfType<XmlComment>().ToList();
                if (entity.Operation == DocManipulationOperation.Delete)
                    comments.Where(a => value == "" || a.Data.Trim() == value.Trim()).ToList().ForEach(a => node.RemoveChild(a));
                else if (entity.Operation == DocManipulationOperation.Add || comments.Count == 0)
                    node.AppendChild(node.OwnerDocument.CreateComment(value));
                else
                    comments.ForEach(a => a.Data = entity.Operation == DocManipulationOperation.Append ? a.Data + value : value);
            }
            else if (entity.Operation == DocManipulationOperation.Delete)
                node.ParentNode.RemoveChild(node);
            else if (entity.Operation == DocManipulationOperation.Add)
            {
                // Add parses Value as XML markup and appends it as the last children; invalid
                // markup throws XmlException, which the Configurations step reports.
                var fragment = node.OwnerDocument.CreateDocumentFragment();
                fragment.InnerXml = value;
                node.AppendChild(fragment);
            }
            else
                node.InnerText = entity.Operation == DocManipulationOperation.Append ? node.InnerText + value : value;
        }

        /// <summary>
        /// A removal may name a folder, deleted recursively, or a file; when neither exists, only
        /// the log line is written.
        /// </summary>
        private static void TransferFile(Folder.Item file)
        {
            if (file.Operation == FileOperation.Delete)
            {
                if (Directory.Exists(file.FullName))
                    Directory.Delete(file.FullName, true);
                else if (File.Exists(file.FullName))
                    File.Delete(file.FullName);
                OperationsLogger.EmitLog(OperationsStep.CopyFiles, OperationsLoggingLevel.Info, $"Removed {file.FullName}");
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file.TargetName));
            // File.Copy fails on a read-only target, so its attributes are cleared to Normal
            // before overwriting.
            if (File.Exists(file.TargetName))
                File.SetAttributes(file.TargetName, FileAttributes.Normal);
            File.Copy(file.FullName, file.TargetName, true);
            OperationsLogger.EmitLog(OperationsStep.CopyFiles, OperationsLoggingLevel.Debug, $"Copied {file.TargetName}");
        }

        /// <summary>Runs a command or PowerShell script (Call waits for its end, Run does not) in its folder below the package folder.</summary>
        private static ExecutableResult Execute(Executable executable)
        {
            // Exceptions are captured in the result instead of being thrown, so the caller decides
            // how to report them.
            var result = new ExecutableResult(executable);
            try
            {
                // The command is taken from the executable's folder below the package when a file
                // of that name exists there, else it is left for the system to resolve.
                var directory = Path.Combine(SourceDir ?? "", executable.Directory ?? "");
                var powerShell = !string.IsNullOrWhiteSpace(executable.PowerShell);
                var command = powerShell ? "powershell.exe" : executable.Command;
                if (!powerShell && File.Exists(Path.Combine(directory, command)))
                    command = Path.Combine(directory, command);
                // PowerShell scripts run as "-ExecutionPolicy {policy} -File "{script}"
                // {arguments}", with the script path resolved against the working directory.
                var arguments = powerShell
                    ? $"-ExecutionPolicy {Configuration.PowerShellExecutionPolicy.Required} -File \"{executable.PowerShell}\" {executable.Arguments}"
                    : executable.Arguments;
                // Only Call redirects output and waits; Run reports success right after the start,
                // with no exit code or output.
                var call = executable.EffectiveOperation == ExecutableOperation.Call;
                var info = new ProcessStartInfo(command, arguments ?? "")
                {
                    WorkingDirectory = Directory.Exists(directory) ? directory : Environment.CurrentDirectory,
                    UseShellExecute = false,
                    RedirectStandardOutput = call,
                    RedirectStandardError = call,
                    CreateNoWindow = true
                };
                using (var process = Process.Start(info))
                {
                    if (!call)
                    {
                        result.Return = true;
                        return result;
                    }
                    // Reading stderr asynchronously while stdout is read to its end keeps a full
                    // stderr pipe from blocking the child; the output holds stdout followed by
                    // stderr.
                    var error = process.StandardError.ReadToEndAsync();
                    result.Output = process.StandardOutput.ReadToEnd() + error.Result;
                    process.WaitForExit();
                    result.ExitCode = process.ExitCode;
                    // Only exit code 0 counts as success.
                    result.Return = result.ExitCode == 0;
                }
                // Each output line is logged as Info under the step set in Run.
                foreach (var line in result.Output.SplitTrimmedString('\n'))
                    OperationsLogger.EmitLog(OperationsLogger.CurrentLoggingStep, OperationsLoggingLevel.Info, line);
            }
            catch (Exception ex)
            {
                // The caller's failure message then leaves out the exit code.
                result.Exception = ex;
            }
            return result;
        }

        /// <summary>
        /// Deploys the package's Reports folder, if any, to the report server named in the
        /// settings; without a server or root folder it only warns.
        /// </summary>
        private static bool DeployReports(Func<OperationsLoggingLevel, string, Exception, bool, bool> problem)
        {
            var reportsDir = Path.Combine(SourceDir, "Reports");
            if (!Directory.Exists(reportsDir))
                return true;
            var server = update4u.SPS.Config.Provider.Settings["update4u.SPS.ReportingServices-server"];
            var rootFolder = update4u.SPS.Config.Provider.Settings["update4u.SPS.ReportingServices-rootFolder"];
            if (string.IsNullOrWhiteSpace(server) || string.IsNullOrWhiteSpace(rootFolder))
                return problem(OperationsLoggingLevel.Warn, "No report server is configured; the reports are not deployed.", null, true);
            try
            {
                var reports = new CustDeployReports(server, rootFolder);
                // All data sources (*.rds) are deployed before the reports (*.rdl), searching
                // every sub-folder.
                foreach (var dataSource in Directory.GetFiles(reportsDir, "*.rds", SearchOption.AllDirectories))
                    reports.DeployDataSource(FileHelper.GetDataSourceInfo(dataSource), true);
                foreach (var report in Directory.GetFiles(reportsDir, "*.rdl", SearchOption.AllDirectories))
                {
                    // Drops the folder and its separator, e.g. C:\Pkg\Reports\Sales\A.rdl gives
                    // "Sales\A.rdl".
                    var relative = report.Substring(reportsDir.Length + 1);
                    reports.DeployFile(reportsDir, relative, true);
                    OperationsLogger.EmitLog(OperationsStep.Reports, OperationsLoggingLevel.Info, $"Report deployed: {relative}");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends the remaining deployments and becomes an Error problem that a
                // handler may pass.
                return problem(OperationsLoggingLevel.Error, ex.Message, ex, true);
            }
        }
    }
}
