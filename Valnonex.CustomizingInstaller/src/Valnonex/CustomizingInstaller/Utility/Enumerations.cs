/*
 * Declares the enumerations the installer shares: configuration entry kinds, the installation
 * steps shown in progress reports, the points at which executables run, and options for services,
 * clusters, certificates, IIS apps, dialog fields, document manipulation, byte formats and logging
 * levels. Many members carry a Description attribute that supplies display text when a caller asks
 * for it. ErrorWindow, for example, builds its heading from a logging level with
 * EnumStringChoice.Description.
 */
using System;
using System.ComponentModel;


namespace Valnonex.CustomizingInstaller.Utility
{


    /// <summary>
    /// Kind of a configuration entry
    /// </summary>
    public enum ConfigurationEntryKind : int
    {
        /// <summary>
        /// Some values have two names: MainWindowTitle and WindowTitle are both 0, and the same
        /// pairing holds for 21, 22 and 29 below. Each pair is one kind and compares equal, and
        /// ToString on such a value returns only one of the two names.
        /// </summary>
        MainWindowTitle = 0,
        WindowTitle = 0,
        CompanyName = 1,
        FeatureName = 2,
        SchemaName = 3,
        DefaultLanguage = 4,
        SourcePath = 5,
        Services = 6,
        ServicesTimeOut = 7,
        ClusterEnabled = 8,
        ClusterName = 9,
        ClusterUser = 10,
        ClusterPassword = 11,
        ClusterGroups = 12,
        FilesToRemove = 13,
        BaseOutputPath = 14,
        ThemesFolder = 15,
        ThemesFilter = 16,
        ExecuteCommandPreCopy = 17,
        ExecuteCommandPostCopy = 18,
        ExecuteCommandPreSchema = 19,
        ExecuteCommandPostSchema = 20,
        MinimumSasmVersion = 21,
        MinimumVersion = 21,
        MaximumSasmVersion = 22,
        MaximumVersion = 22,
        MinimumDotNetVersion = 23,
        RequiredCertificates = 24,
        RequiredExecutionPolicy = 25,
        PublishWorkflows = 26,
        PublishCoRus = 27,
        WindowStartupSize = 28,
        IisApplication = 29, 
        IisApp = 29
    }

    /// <summary>
    /// IIS Operation
    /// </summary>
    public enum IisOperation : int
    {
        /// <summary>
        /// Being 0, None is what an unset field of this type holds.
        /// </summary>
        None = 0,
        Install = 1,
        Remove = 2
    }

    /// <summary>
    /// Operational Step as shown in the Progress Report
    /// </summary>
    public enum OperationsStep : int
    {
        /// <summary>
        /// Members without explicit values count up from Start = 0, so Finished is 21 and
        /// ExecutablesPostInstall, declared after it, is 22 and comes after Finished when sorted by
        /// value.
        /// </summary>
        [Description("Starting Installation")]
        Start = 0,

        [Description("Checking necessary Certificates")]
        Certificates,

        [Description("Checking target Version")]
        TargetVersion,

        [Description("Stopping Windows Services")]
        StopServices,

        [Description("Stopping Cluster")]
        StopCluster,

        [Description("Conducting backup of files")]
        BackupFiles,

        [Description("Checking Powershell execution policies")]
        ExecutionPolicies,

        /// <summary>
        /// Five steps share the description "Running Executables", so display text alone does not
        /// tell them apart.
        /// </summary>
        [Description("Running Executables")]
        ExecutablesPreSchema,

        [Description("Installing Datamodel and payload data")]
        Schema,                        // update SASM

        [Description("Running Executables")]
        ExecutablesPostSchema,

        [Description("Running Executables")]
        ExecutablesPreCopy,

        [Description("Copying files")]
        CopyFiles,                      // copy file operations

        [Description("Running Executables")]
        ExecutablesPostCopy,

        [Description("Adjusting legacy UI themes")]
        Themes,

        [Description("Conducting Config-Document manipulations")]
        Configurations,                         // execute config-commands

        [Description("Running Executables")]
        ExecutablesPostConfigs,

        [Description("Starting Windows Services")]
        StartServices,

        [Description("Starting Cluster")]
        StartCluster,

        [Description("Publish Workflows")]
        PublishWorkflows,

        [Description("Publish Compliance Rules")]
        PublishComplianceRules,

        [Description("Deploying Reports")]
        Reports,                        // Report operations

        [Description("Finishing Installation")]
        Finished,                       // Done
        
        [Description("Running Executables")]
        ExecutablesPostInstall
    }

    /// <summary>
    /// Operational Step which executable is running for, either before or after the sasm, or before or after copying files
    /// </summary>
    public enum ExecutableSequence : int
    {       
        /// <summary>
        /// Values count up from None = 0 in declaration order, for example PostConfigs is 5 and
        /// PostInstall is 8. Workflow and ComplianceRule are also sequences here, next to the pre
        /// and post points.
        /// </summary>
        [Description("no executable defined")]
        None = 0,

        [Description("before the Schema")]
        PreSchema,

        [Description("after the Schema")]
        PostSchema,

        [Description("before the Files")]
        PreCopy,

        [Description("after the Files")]
        PostCopy,

        [Description("after the Configs")]
        PostConfigs,

        [Description("publish Workflow")]
        Workflow,

        [Description("publish Co-Ru")]
        ComplianceRule,

        [Description("after the Installation")]
        PostInstall
    }

    /// <summary>
    /// Execution Policy types 
    /// </summary>
    public enum ExecutionPolicy : int
    {
        /// <summary>
        /// Going by the member comments, values rise as restrictions fall, from AllSigned at 0 to
        /// Bypass at 3.
        /// </summary>
        AllSigned = 0,        // Only scripts signed by Code Signing with trusted certificates can run
        RemoteSigned = 1,     // Downloaded, unsigned scripts can't run 
        Unrestricted = 2,     // Unsigned scripts can run after a warning
        Bypass = 3,           // Nothing is blocked or warned
        Undefined = -1        // No policy required: the machine's own stays
    };

    /// <summary>
    /// Operation of a cluster item
    /// </summary>
    public enum ClusterOperation : int
    {
        /// <summary>
        /// None, being 0, is the default for an unset cluster operation.
        /// </summary>
        None = 0,
        Restart = 1
    }

    /// <summary>
    /// Decide, whether it is mandatory for a certificate to be present or not
    /// </summary>
    public enum CertificatePresence : int
    {
        /// <summary>
        /// Being 0, Optional is what an unset field of this type holds, so a certificate counts as
        /// mandatory only when set to Mandatory explicitly.
        /// </summary>
        Optional = 0,
        Mandatory = 1
    }

    /// <summary>
    /// Operation of the Executables
    /// </summary>
    public enum ExecutableOperation : int
    {
        None = 0,
        Run = 1,
        Call = 2
    }

    /* Different kind of product being customized */
    public enum CustomizingContext : int
    {
        /// <summary>
        /// Only some members carry a Description; Unspecified and Platform have none.
        /// </summary>
        Unspecified = 0,
        [Description("Internal Project")]
        InternalProject = 1,
        Platform = 2,       // offering a set of SCCM tuning packs
        [Description("Customer Project")]
        CustomerProject = 3,
        [Description("Partner Project")]
        PartnerProject = 4,
        [Description("Marketplace Utility")]
        MarketplaceUtility = 5,
        [Description("Marketplace App")]
        MarketplaceApp = 6
    }

    public enum DialogFieldType   //field types available for the user to edit
    {
        String = 0,    // any [a-z]/[A-Z] string
        Integer = 1,   // [-]0..2147483647, i.e. < 2147483648
        Float = 2,     // Decimal format, 1234.567 
        Bool = 3       // checkbox, unchecked = false (anything else is considered false as well), otherwise true
    }

    /// <summary>
    /// Single is 0 and therefore the default selection style for an unset field.
    /// </summary>
    public enum DialogFieldSelection : int
    {
        Single = 0,
        Dropdown = 1,
        Radio = 2
    }

    /// <summary>
    /// With Flags and one bit per member, services combine with |, for example Common | Worker is
    /// 129. Unknown = 0 is the empty set, and HasFlag(Unknown) is true for every value, so test it
    /// with == instead.
    /// </summary>
    [Flags]
    public enum ServiceApp : int
    {
        Unknown = 0,
        Common = 1,
        [Description("Common X86")]
        CommonX86 = 2,     // relevant when copying x86 binaries
        Scheduler = 4,
        Gateway = 16,
        [Description("W3 Publishing")]
        W3Svc = 64,
        [Description("Valnonex Worker")]
        Worker = 128,
        [Description("Universal Agent Framework")]
        Uaf = 256,
        [Description("Windows Activation")]
        Was = 512,
        [Description("IIS Admin")]
        IisAdmin = 1024,
        [Description("Net.Msmq Listener Adapter")]
        MsnqActivator = 2048,
        [Description("Net.Pipe Listener Adapter")]
        NetPipeActivator = 4096,
        [Description("Net.Tcp Listener Adapter")]
        NetTcpActivator = 8192
    }

    /// <summary>
    /// Reference Behaviour of Windows Services
    /// </summary>
    public enum ServiceReferenceOperation : int
    {
        /// <summary>
        /// With None at 0, StopAndStart is 1 and StopOnly is 2.
        /// </summary>
        None = 0,
        [Description("Stop and Start")]
        StopAndStart,
        [Description("Stop only")]
        StopOnly
    }


    /* Source as used in other import-styled functions of the products */
    public enum TransferItemFormat
    {
        /// <summary>
        /// XML is 0, so an unset format reads as XML.
        /// </summary>
        [Description("XML (*.dat File)")]
        XML = 0,
        [Description("SQL (*.post File)")]
        SQL = 1
    }


    /// <summary>
    /// None = 0 is the default in this enum and the next two, so an unset kind, operation or target
    /// reads as None.
    /// </summary>
    public enum DocManipulationKind
    {
        None = 0,
        Xml,
        Json
    };

    public enum DocManipulationOperation
    {
        None = 0,
        Set,
        Add,
        Delete,
        Append
    };

    public enum DocManipulationTarget   // only composite name in first item
    {
        None = 0,
        Element,                        // e.g. path="Database/DatabaseSources/Source"
        Attribute,                      // e.g. path="Database/DatabaseSources/Source[@Name='StringConnection']/Value
        Comment                         // e.g. <!-- --> as in <!-- Comment -->
    };

    /// <summary>
    /// Decimal units step in powers of 1000, while the JEDEC and IEC forms both step in powers of
    /// 1024 and differ in unit labels such as KB versus KiB.
    /// </summary>
    public enum ByteFormat
    {
        Decimal = 0,
        [Description("Binary JEDEC")]
        BinaryJedec,
        [Description("Binary IEC")]
        BinaryIec
    }


    /// <summary>
    /// With Flags and single bits starting at 2, levels combine, for example Warn | Error is 24,
    /// and 0 is no level at all.
    /// </summary>
    [Flags]
    public enum OperationsLoggingLevel
    {
        [Description("Debugging")]
        Debug = 2,
        [Description("Information")]
        Info = 4,
        [Description("Warning")]
        Warn = 8,
        Error = 16
    };



}
