/*
 * Runs a database schema update with definition files shipped next to the installer executable,
 * logging each step to a shared static listener. UpdateSchema initializes the SPS data engine with
 * internal schema updates allowed. It then sets the current thread's principal to a SYSTEM
 * identity in the business layer role and lets UpdateFactory apply the definition. The listener is
 * also added to the global Trace listeners, so output from the update lands in the same log.
 */
using System;
using update4u.SPS.DataLayer;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class SchemaUpdateManager
    {
        private static System.Diagnostics.TextWriterTraceListener _trace = null;

        public static System.Diagnostics.TextWriterTraceListener Trace
        {
            get { return SchemaUpdateManager._trace; }
            set { SchemaUpdateManager._trace = value; }
        }

        public static void WriteTrace(string text)
        {
            // Logging is optional; with no listener set, trace text is dropped.
            if (Trace != null)
            {
                Trace.WriteLine(text);
            }
        }

        public static bool UpdateSchema(string updateDefinition, string rootDir, string applicationBasePath)
        {
            bool success = false;
            // Both updateDefinition and rootDir must be non-empty; otherwise nothing runs and
            // false is returned.
            if (!string.IsNullOrEmpty(updateDefinition) && !string.IsNullOrEmpty(rootDir))
            {

                WriteTrace("Initializing Datalayer...");

                SPSDataEngine dataEngine = SPSDataEngine.Instance();
                // The flag is set before Initialize, so the engine starts up already permitting
                // schema changes.
                dataEngine.AllowInternalSchemaUpdates = true;

                WriteTrace("DataLayer initialized.");

                string dataBaseConnectionString = update4u.SPS.Config.Provider.Settings["update4u.SPS.DataLayer-databaseConnectString"];
                dataEngine.Initialize(dataBaseConnectionString, update4u.SPS.Config.Provider.Settings["update4u.SPS.DataLayer-databaseConnector"]);

                WriteTrace("Roles are getting created.");

                string[] roles = new string[] { update4u.SPS.Security.BuiltInRoles.BizLayerRole.ToString() };

                WriteTrace("Roles are created");
                WriteTrace("Creating Identity object.");

                update4u.SPS.Security.SpsIdentity id = new update4u.SPS.Security.SpsIdentity("SYSTEM", Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty);

                WriteTrace("Identity object created");

                update4u.SPS.Security.SpsPrincipal principal = new update4u.SPS.Security.SpsPrincipal(id, roles);
                // The principal applies to the calling thread, which is the thread that runs
                // Create below.
                System.Threading.Thread.CurrentPrincipal = principal;

                WriteTrace("Schema Update using Custom- Datafiles.");
                WriteTrace("Schema rootDir = " + rootDir);
                WriteTrace("Application BasePath = " + applicationBasePath);

                // updateDefinition is resolved against the executable's folder, and the config
                // root is fixed to Root\Config under that folder.
                Valnonex.Schema.Installer.UpdateFactory updFact = new Valnonex.Schema.Installer.UpdateFactory(dataBaseConnectionString,
                    System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, updateDefinition),
                    System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Root\\Config\\"),
                    applicationBasePath);

                WriteTrace("Performing schema update...");
                WriteTrace(string.Format("Schema Update using Schema-Definition : {0}", System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, updateDefinition)));
                WriteTrace(string.Format("Schema Update using Schema-Definition Root : {0}", System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Root\\Config")));

                System.Diagnostics.Trace.Listeners.Add(Trace);
                // Any exception from Create propagates, so true is returned only after the update
                // finishes.
                updFact.Create();

                WriteTrace("Schema update is completed.");
                success = true;
            }
            else
            {
                WriteTrace("Update File not correctly specified !");
            }
            return success;
        }
    }
}
