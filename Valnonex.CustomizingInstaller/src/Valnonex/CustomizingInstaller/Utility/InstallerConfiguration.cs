/*
 * Root of the installer's XML configuration. It gathers the sources, certificates, services,
 * schemas, cluster, commands, IIS applications, document edits, file removals, themes, version
 * limits, dialogs and PowerShell policy. Several collections are kept as Lists for code and are
 * exposed to XmlSerializer through array properties that copy on read and replace the list on
 * write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class InstallerConfiguration
    {
        private CultureInfo _defaultLanguage = CultureInfo.InvariantCulture;

        [XmlAttribute]
        public string Culture
        {
            // Only the two-letter language is written, so "de-DE" is saved as "de" and the default
            // invariant culture as "iv"; an unknown name makes the CultureInfo constructor throw.
            get { return _defaultLanguage.TwoLetterISOLanguageName; }
            set { _defaultLanguage = new CultureInfo(value); }
        }

        [XmlIgnore]
        public CultureInfo DefaultLanguage
        {
            get { return _defaultLanguage; }
            set { _defaultLanguage = value; }
        }

        public string SourceUrl;

        public string SourcePath;

        public string BackupPath;

        public CertificateReference[] RequiredCertificates;

        [XmlIgnore]
        public List<ServiceReference> ServiceRefs = new List<ServiceReference>();

        /// <summary>
        /// Reading Services copies ServiceRefs into a new array; writing it replaces the whole
        /// list.
        /// </summary>
        public ServiceReference[] Services
        {
            get { return ServiceRefs.ToArray(); }
            set { ServiceRefs = new List<ServiceReference>(value); }
        }

        [XmlAttribute]
        public int ServicesTimeOut;

        public SchemaCollection[] Schemas;

        private ClusterDescriptor _cluster = null;

        public ClusterDescriptor Cluster;

        /// <summary>
        /// Becomes null if ExecuteCommands is assigned null; the two methods below recreate an
        /// empty list in that case.
        /// </summary>
        private ExecutableList _executables = new ExecutableList();

        public ExecutableList ExecuteCommands
        {
            get { return _executables; }
            set { _executables = value; }
        }

        [XmlIgnore]
        public List<IisApplication> IisApps = new List<IisApplication>();

        public IisApplication[] IisApplications
        {
            get { return IisApps.ToArray(); }
            set { IisApps = new List<IisApplication>(value); }
        }

        [XmlIgnore]
        public List<DocManipulation> DocPokes = new List<DocManipulation>();

        public DocManipulation[] DocManipulations
        {
            get { return DocPokes.ToArray(); }
            set { DocPokes = new List<DocManipulation>(value); }
        }

        public FileRemoval[] FilesToRemove;

        public Theme[] Themes;

        public VersionCheck MinimumDotNetVersion;

        public VersionCheck MinimumSasmVersion;

        public VersionCheck MaximumSasmVersion;

        public void AddExecuteCommands(IEnumerable<Executable> executables)
        {
            (_executables ?? (_executables = new ExecutableList())).AddRange(executables);
        }

        /// <summary>
        /// Orders steps by Sequence and then by creation order, using Executable.Comparer.
        /// </summary>
        public void SortExecuteCommands()
        {
            (_executables ?? (_executables = new ExecutableList())).Sort(Executable.Comparer.Instance);
        }

        [XmlAttribute]
        public WindowStartupSize StartupSize = WindowStartupSize.Collapsed;

        public ProjectDescriptor Project = new ProjectDescriptor();

        public Dialog[] Dialogs;

        public PowerShellExecutionPolicy PowerShellExecutionPolicy = new PowerShellExecutionPolicy();
    }
}
