/*
 * Workflow activity that exposes settings parsed from the installation's SPS.config file as output
 * arguments. An optional input can override the installation directory before
 * SPSConfig.ReadSPSConfigData runs. The activity then copies the general settings, the production
 * and archive connection details, and the staging database names to its outputs. Read errors are
 * not thrown; they are collected in SPSConfig.WorkflowExceptions and returned through
 * WorkflowExceptions.
 */
using System.ComponentModel;
using System.Activities;

namespace BRIRITIX
{
    public sealed class GetM42Config : CodeActivity
    {
        [Category("0 Input (optional)")]
        public InArgument<string> CustomM42InstallationDirectory { get; set; }

        [Category("0 Errors")]
        public OutArgument<string> WorkflowExceptions { get; set; }

        [Category("01 General")]
        public OutArgument<string> M42InstallationDirectory { get; set; }
        [Category("01 General")]
        public OutArgument<string> M42ServiceAccountUser { get; set; }
        [Category("01 General")]
        public OutArgument<string> M42ProductVersion { get; set; }
        [Category("01 General")]
        public OutArgument<string> M42InstallationID { get; set; }

        [Category("02 Production Database")]
        public OutArgument<string> M42SQLServerProduction { get; set; }
        [Category("02 Production Database")]
        public OutArgument<string> M42SQLDBProduction { get; set; }
        [Category("02 Production Database")]
        public OutArgument<string> M42DBConnectionStringProduction { get; set; }
        [Category("02 Production Database")]
        public OutArgument<string> M42SQLDBProviderProduction { get; set; }

        [Category("03 Archive Database")]
        public OutArgument<string> M42SQLServerArchive { get; set; }
        [Category("03 Archive Database")]
        public OutArgument<string> M42SQLDBArchive { get; set; }
        [Category("03 Archive Database")]
        public OutArgument<string> M42DBConnectionStringArchive { get; set; }
        [Category("03 Archive Database")]
        public OutArgument<string> M42SQLDBProviderArchive { get; set; }


        [Category("10 Staging Databases")]
        public OutArgument<string> MDMStagingDB { get; set; }
        [Category("10 Staging Databases")]
        public OutArgument<string> SCCMStagingDB { get; set; }
        [Category("10 Staging Databases")]
        public OutArgument<string> EmpirumStagingDB { get; set; }
        [Category("10 Staging Databases")]
        public OutArgument<string> ADStagingDB { get; set; }


        protected override void Execute(CodeActivityContext context)
        {
            string CustomM42InstallationDirectory = context.GetValue(this.CustomM42InstallationDirectory);

            // A null input keeps the current directory. Because the SPSConfig fields are static,
            // an override stays in effect for later callers in the same process.
            if (CustomM42InstallationDirectory != null)
            {
                SPSConfig.M42InstallationDirectory = CustomM42InstallationDirectory;
            }

            // ReadSPSConfigData rebuilds the config file path from M42InstallationDirectory, so
            // the override must be set before this call.
            SPSConfig.ReadSPSConfigData();

            // ReadSPSConfigData appends to this text rather than replacing it, so it may also hold
            // errors from earlier reads.
            WorkflowExceptions.Set(context, SPSConfig.WorkflowExceptions);
                  
            // Fields that no line in the file sets keep their earlier values or their initial
            // empty strings.
            M42InstallationDirectory.Set(context, SPSConfig.M42InstallationDirectory);
            M42ServiceAccountUser.Set(context, SPSConfig.M42ServiceAccountUser);
            M42ProductVersion.Set(context, SPSConfig.M42ProductVersion);
            M42InstallationID.Set(context, SPSConfig.M42InstallationID);

            M42SQLDBProduction.Set(context, SPSConfig.M42SQLDBProduction);
            M42SQLServerProduction.Set(context, SPSConfig.M42SQLServerProduction);
            // This output carries the whole databaseConnectString value, while the server and
            // database outputs are pieces parsed from it.
            M42DBConnectionStringProduction.Set(context, SPSConfig.M42SQLDBConnectionStringProduction);
            M42SQLDBProviderProduction.Set(context, SPSConfig.M42SQLDBProviderProduction);

            M42SQLDBArchive.Set(context, SPSConfig.M42SQLDBArchive);
            M42SQLServerArchive.Set(context, SPSConfig.M42SQLServerArchive);
            M42DBConnectionStringArchive.Set(context, SPSConfig.M42SQLDBConnectionStringArchive);
            M42SQLDBProviderArchive.Set(context, SPSConfig.M42SQLDBProviderArchive);

            // The staging names are only taken while the first database block is being read.
            MDMStagingDB.Set(context, SPSConfig.M42SQLDBMDMStaging);
            SCCMStagingDB.Set(context, SPSConfig.M42SQLDBSCCMStaging);
            EmpirumStagingDB.Set(context, SPSConfig.M42SQLDBEmpirumStaging);
            ADStagingDB.Set(context, SPSConfig.M42SQLDBADStaging);
        }
    }
}
