/*
 * Reads the installation's SPS.config text file line by line and copies selected settings into
 * static fields, which other classes read after calling ReadSPSConfigData. The installation
 * directory comes from a registry value when the type loads, and can be overwritten before a read.
 * Lines containing name=" are split into a name and a value. A counter, dbNr, decides whether a
 * database setting fills the production or the archive fields: it moves from 0 to 1 at the first
 * ADStagingDB line and to 2 at the archive databaseConnector. Any read or parse error is appended
 * to WorkflowExceptions instead of being thrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace BRIRITIX
{
    public class SPSConfig
    { 
        // Production SQL Server
        public static string M42SQLServerProduction = "";
        public static string M42SQLDBProduction = "";
        public static string M42SQLIntegratedSecurityProduction = "";
        public static string M42SQLDBProviderProduction = "";
        /// <summary>
        /// Unlike the other fields this one starts as null, and it stays null if the file has no
        /// production connect string.
        /// </summary>
        public static string M42SQLDBConnectionStringProduction;

        // Archive SQL Server
        public static string M42SQLServerArchive = "";
        public static string M42SQLDBArchive = "";
        public static string M42SQLIntegratedSecurityArchive = "";
        public static string M42SQLDBProviderArchive = "";
        public static string M42SQLDBConnectionStringArchive;

        // M42 Config
        public static string M42InstallationDirectory = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Valnonex", "InstallLocation", null);
        /// <summary>
        /// ReadSPSConfigData recomputes this path on every call, so a later change to the directory
        /// takes effect.
        /// </summary>
        public static string SPSConfigFilePath = (M42InstallationDirectory + @"\bin\SPS.config");

        public static string M42ServiceAccountUser = "";
        public static string M42ProductVersion = "";
        public static string M42InstallationID = "";

        // Exceptions
        public static string WorkflowExceptions = "";
           
        
        // other stuff
        public static string M42SQLDBMDMStaging = "";
        public static string M42SQLDBSCCMStaging = "";
        public static string M42SQLDBEmpirumStaging = "";
        public static string M42SQLDBADStaging = "";



        public static void ReadSPSConfigData()
        {
            // dbNr is local, so every call starts again in the production block.
            int     linenumber = 0,
                    dbNr = 0;

            string  line = string.Empty,
                    settingName = string.Empty,
                    settingValue = string.Empty,
                    valuePart = string.Empty;

            SPSConfigFilePath = M42InstallationDirectory + @"\bin\SPS.config";

            try
            {
                string[] splitSignFirst = new[] { "=\"" };
                string[] splitSignSecond = new[] { "\"" };
                string[] splitSignThird = new[] { ";" };
                string[] splitSignFourth = new[] { "=" };
                string[] splittedSmall;
                string[] splittedSmall2;
                StreamReader SPSConfigFile = new StreamReader(SPSConfigFilePath);

                while ((line = SPSConfigFile.ReadLine()) != null)
                {
                    // Only lines containing =" count as settings. Splitting happens at every =",
                    // so the value is rebuilt below from all pieces after the name.
                    if (line.Contains("=\""))
                    {
                        settingName = "";
                        settingValue = "";
                        // The text before the first =" is the setting name; TrimStart removes
                        // indentation so the name can match the case labels exactly.
                        splittedSmall = CustomString.String_split(line.TrimStart(), splitSignFirst);
                        settingName = splittedSmall[0];

                        // Each piece after the name gets its =" back. Example:
                        // serviceAccount="svc" gives the pieces serviceAccount and svc", and the
                        // value text becomes svc"=".
                        for (int i = 1; i < splittedSmall.Length; i++)
                        {
                            valuePart = splittedSmall[i] + "=\"";
                            settingValue += valuePart;
                        }

                        // The value ends at its first double quote, so svc"=" yields svc.
                        settingValue = CustomString.String_split(settingValue, splitSignSecond)[0];

                        switch (settingName)
                        {
                            case "databaseConnectString":
                                // The connect string is split on ";" into key=value pairs. Keys
                                // must be written exactly as "data source", "initial catalog" or
                                // "integrated security" to match.
                                splittedSmall = CustomString.String_split(settingValue, splitSignThird);
                                // Building the SqlConnectionStringBuilder parses the whole string,
                                // so a malformed connect string throws and ends the read for all
                                // later lines.
                                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(settingValue);

                                switch (dbNr)
                                {
                                    case 0:
                                        for (int i = 0; i < splittedSmall.Length; i++)
                                        {
                                            splittedSmall2 = CustomString.String_split(splittedSmall[i], splitSignFourth);

                                            switch (splittedSmall2[0])
                                            {
                                                case "data source":
                                                    M42SQLServerProduction = splittedSmall2[1].Replace("data source", "");
                                                    break;
                                                case "initial catalog":
                                                    M42SQLDBProduction = splittedSmall2[1].Replace("initial catalog", "");
                                                    break;
                                                case "integrated security":
                                                    // Integrated security may have no value, and
                                                    // splitting on "=" drops the empty piece, so the
                                                    // length check keeps [1] from going out of range.
                                                    M42SQLIntegratedSecurityProduction = (splittedSmall2.Length > 1 ? splittedSmall2[1] : "").Replace("integrated security", "");
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        // The whole connect string is kept as written; the
                                        // database routines in CustomString open their connections
                                        // with it.
                                        M42SQLDBConnectionStringProduction = settingValue;
                                        break;
                                    case 1:
                                        for (int i = 0; i < splittedSmall.Length; i++)
                                        {
                                            splittedSmall2 = CustomString.String_split(splittedSmall[i], splitSignFourth);

                                            switch (splittedSmall2[0])
                                            {
                                                case "data source":
                                                    M42SQLServerArchive = splittedSmall2[1].Replace("data source", "");
                                                    break;
                                                case "initial catalog":
                                                    M42SQLDBArchive = splittedSmall2[1].Replace("initial catalog", "");
                                                    break;
                                                case "integrated security":
                                                    M42SQLIntegratedSecurityArchive = (splittedSmall2.Length > 1 ? splittedSmall2[1] : "").Replace("integrated security", "");
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        M42SQLDBConnectionStringArchive = settingValue;
                                        break;
                                }
                                break;
                            case "databaseConnector":
                                switch (dbNr)
                                {
                                    case 0:
                                        // The value SQLServer is mapped to the ADO.NET provider
                                        // name System.Data.SqlClient; any other value is stored
                                        // unchanged.
                                        if (settingValue == "SQLServer")
                                        {
                                            settingValue = "System.Data.SqlClient";
                                        }
                                        M42SQLDBProviderProduction = settingValue;
                                        break;
                                    case 1:
                                        if (settingValue == "SQLServer")
                                        {
                                            settingValue = "System.Data.SqlClient";
                                        }

                                        M42SQLDBProviderArchive = settingValue;
                                        // dbNr becomes 2 here, so later database lines match no
                                        // block and are ignored.
                                        dbNr++;
                                        break;
                                }
                                break;
                            case "serviceAccount":
                                // These settings are only taken while dbNr is 0, that is, before
                                // the first ADStagingDB line.
                                if (dbNr == 0)
                                {
                                    M42ServiceAccountUser = settingValue;
                                }
                                break;
                            case "productVersion":
                                if (dbNr == 0)
                                {
                                    M42ProductVersion = settingValue;
                                }
                                break;
                            case "MDMStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBMDMStaging = settingValue;
                                }
                                break;
                            case "SCCMStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBSCCMStaging = settingValue;
                                }
                                break;
                            case "EmpirumStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBEmpirumStaging = settingValue;
                                }
                                break;
                            case "ADStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBADStaging = settingValue;
                                    // This ends the production block: later databaseConnectString
                                    // and databaseConnector lines fill the archive fields.
                                    dbNr++;
                                }
                                break;
                            case "installationID":
                                // Taken whatever dbNr is, so the last installationID line in the
                                // file wins.
                                M42InstallationID = settingValue;
                                break;
                            default:
                                break;
                        }
                    }

                    linenumber++;
                }

                SPSConfigFile.Close();


            }catch(Exception e)
            {
                // Fields set before the failing line keep their new values, and later ones keep
                // their old values; a missing file is recorded here as well.
                WorkflowExceptions += e.ToString();
            }
            
        }
    }

}
