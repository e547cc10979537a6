/*
 * Represents one command step of the installation, which is a program run, a PowerShell script, a
 * compliance rule or a workflow, and can parse such a step from a single command line. Each
 * instance takes a number from a shared static counter when it is constructed. Comparer orders
 * steps by Sequence and then by that number, so steps with the same Sequence keep their creation
 * order. EffectiveOperation, DisplayName and DisplayParameters work out how to run and show a step
 * from whichever of PowerShell, Sequence, Name and Command is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Valnonex.CustomizingInstaller.Utility;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class Executable
    {
        [XmlAttribute]
        public ExecutableSequence Sequence { get; set; }

        [XmlAttribute]
        public ExecutableOperation Operation { get; set; }

        /// <summary>
        /// XmlSerializer omits Operation while it holds the enum's zero value, and the empty setter
        /// discards what deserialization assigns; the Specified properties below do the same for
        /// blank strings.
        /// </summary>
        [XmlIgnore]
        public bool OperationSpecified
        {
            get { return Operation != default(ExecutableOperation); }
            set { }
        }

        [XmlAttribute]
        public string Command { get; set; }

        [XmlIgnore]
        public bool CommandSpecified
        {
            get { return !string.IsNullOrWhiteSpace(Command); }
            set { }
        }

        [XmlAttribute]
        public string PowerShell { get; set; }

        [XmlIgnore]
        public bool PowerShellSpecified
        {
            get { return !string.IsNullOrWhiteSpace(PowerShell); }
            set { }
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlIgnore]
        public bool NameSpecified
        {
            get { return !string.IsNullOrWhiteSpace(Name); }
            set { }
        }

        [XmlAttribute]
        public string Directory { get; set; }

        [XmlIgnore]
        public bool DirectorySpecified
        {
            get { return !string.IsNullOrWhiteSpace(Directory); }
            set { }
        }

        [XmlAttribute]
        public string Arguments { get; set; }

        [XmlIgnore]
        public bool ArgumentsSpecified
        {
            get { return !string.IsNullOrWhiteSpace(Arguments); }
            set { }
        }

        /// <summary>
        /// Shared by all instances; Cnt records its value at construction and breaks ties in
        /// Comparer.
        /// </summary>
        private static int _cnt = 0;
        [XmlIgnore]
        public int Cnt;

        [XmlIgnore]
        public ExecutableOperation EffectiveOperation
        {
            get
            {
                // PowerShell scripts, compliance rules and workflows are reported as Call whatever
                // Operation holds.
                if (Sequence.In(ExecutableSequence.ComplianceRule, ExecutableSequence.Workflow) ||
                    !string.IsNullOrWhiteSpace(PowerShell))
                {
                    return ExecutableOperation.Call;
                }

                return Operation;
            }
        }

        [XmlIgnore]
        public string DisplayName
        {
            // Example: a PowerShell step shows "PowerShell", a workflow step gives null, and a
            // program step shows Name, or Command when Name is blank.
            get
            {
                if (!string.IsNullOrWhiteSpace(PowerShell)) return "PowerShell";
                if (Sequence.In(ExecutableSequence.ComplianceRule, ExecutableSequence.Workflow)) return null;
                return string.IsNullOrWhiteSpace(Name) ? Command : Name;
            }
            set
            {
                
            }
        }

        [XmlIgnore]
        public string DisplayParameters
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(PowerShell)) return PowerShell;
                if (Sequence.In(ExecutableSequence.ComplianceRule, ExecutableSequence.Workflow)) return Name;
                return Arguments;
            }
            set
            {
                
            }
        }

        public Executable()
        {
            Cnt = ++_cnt;
        }

        public Executable(ExecutableSequence sequence, string command, ExecutableOperation operation = ExecutableOperation.Run, string directory = null, string arguments = null)
        {
            Cnt = ++_cnt;
            Sequence = sequence;
            Operation = operation;
            Command = command;
            Directory = directory;
            Arguments = arguments;
        }

        public static Executable FromSingleLine(ExecutableSequence sequence, string commandline)
        {
            // A null command line is treated as "cmd"; the first token becomes the command and the
            // rest stay as arguments.
            var arg = Strings.SplitCommand(commandline ?? "cmd").ToList();
            var cmd = arg[0]; arg.RemoveAt(0);

            // Example: "powershell setup.ps1 -Force" gives PowerShell "setup.ps1", Arguments
            // "-Force" and Operation None; with no script token the result is null.
            if (cmd.In(StringComparison.OrdinalIgnoreCase, "powershell", "powershell.exe"))
            {
                if (arg.Count == 0) return null;
                cmd = arg[0]; arg.RemoveAt(0);
                var script = Strings.Join(arg, " ");
                return new Executable(sequence, null, ExecutableOperation.None, null, script) { PowerShell = cmd };
            }
            // The Sequence passed in is replaced by ComplianceRule here, and by Workflow in the
            // next branch; all remaining tokens, joined by spaces, form the Name.
            if (cmd.In(StringComparison.OrdinalIgnoreCase, "compliancerule", "coru"))
            {
                if (arg.Count > 0) return new Executable(ExecutableSequence.ComplianceRule, null, ExecutableOperation.None, null, null) { Name = string.Join(" ", arg) };
                return null;
            }
            if (cmd.In(StringComparison.OrdinalIgnoreCase, "workflow", "wf"))
            {
                if (arg.Count > 0) return new Executable(ExecutableSequence.Workflow, null, ExecutableOperation.None, null, null) { Name = string.Join(" ", arg) };
                return null;
            }
            // Example: "C:\tools\run.exe /q" gives Directory "C:\tools", Command "run.exe",
            // Arguments "/q" and Operation Call; for a bare file name Path.GetDirectoryName
            // returns an empty string, which goes through Strings.EmptyToNull.
            var directory = Strings.EmptyToNull(Path.GetDirectoryName(cmd));
            cmd = Path.GetFileName(cmd);

            return new Executable(sequence, cmd, ExecutableOperation.Call, directory, Strings.Join(arg, " "));
        }

        public static Executable FromWorkflowName(string name)
        {
            // Unlike the workflow branch of FromSingleLine, this sets Operation to Call, though
            // EffectiveOperation reports Call for workflows either way.
            var executable = new Executable(ExecutableSequence.Workflow, null, ExecutableOperation.Call, null, null) { Name = name };

            return executable;
        }

        public class Comparer : IComparer<Executable>
        {
            private static Comparer _instance;
            /// <summary>
            /// The single instance is created on first access.
            /// </summary>
            public static Comparer Instance => _instance ?? (_instance = new Comparer());

            public int Compare(Executable x, Executable y)
            {
                // Sequences compare by enum value, and equal sequences fall back to creation
                // order, so sorting keeps steps in the order they were constructed.
                int cmp = x.Sequence.CompareTo(y.Sequence);
                if (cmp == 0) cmp = x.Cnt.CompareTo(y.Cnt);
                return cmp;
            }
        }
    }
}
