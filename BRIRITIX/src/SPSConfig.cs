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
        public static string M42SQLDBConnectionStringProduction;

        // Archive SQL Server
        public static string M42SQLServerArchive = "";
        public static string M42SQLDBArchive = "";
        public static string M42SQLIntegratedSecurityArchive = "";
        public static string M42SQLDBProviderArchive = "";
        public static string M42SQLDBConnectionStringArchive;

        // M42 Config
        public static string M42InstallationDirectory = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Valnonex", "InstallLocation", null);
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
            int     linenumber = 0,
                    dbNr = 0;

            string  line = string.Empty,
                    sString1 = string.Empty,
                    sString2 = string.Empty,
                    sTempString = string.Empty;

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
                    if (line.Contains("=\""))
                    {
                        sString1 = "";
                        sString2 = "";
                        splittedSmall = CustomString.String_split(line.TrimStart(), splitSignFirst);
                        sString1 = splittedSmall[0];

                        for (int i = 1; i < splittedSmall.Length; i++)
                        {
                            sTempString = splittedSmall[i] + "=\"";
                            sString2 += sTempString;
                        }

                        sString2 = CustomString.String_split(sString2, splitSignSecond)[0];

                        switch (sString1)
                        {
                            case "databaseConnectString":
                                splittedSmall = CustomString.String_split(sString2, splitSignThird);
                                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sString2);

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
                                                    M42SQLIntegratedSecurityProduction = (splittedSmall2.Length > 1 ? splittedSmall2[1] : "").Replace("integrated security", "");
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        M42SQLDBConnectionStringProduction = sString2.ToString();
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

                                        M42SQLDBConnectionStringArchive = sString2.ToString();
                                        break;
                                }
                                break;
                            case "databaseConnector":
                                switch (dbNr)
                                {
                                    case 0:
                                        if (sString2 == "SQLServer")
                                        {
                                            sString2 = "System.Data.SqlClient";
                                        }
                                        M42SQLDBProviderProduction = sString2;
                                        break;
                                    case 1:
                                        if (sString2 == "SQLServer")
                                        {
                                            sString2 = "System.Data.SqlClient";
                                        }

                                        M42SQLDBProviderArchive = sString2;
                                        dbNr++;
                                        break;
                                }
                                break;
                            case "serviceAccount":
                                if (dbNr == 0)
                                {
                                    M42ServiceAccountUser = sString2;
                                }
                                break;
                            case "productVersion":
                                if (dbNr == 0)
                                {
                                    M42ProductVersion = sString2;
                                }
                                break;
                            case "MDMStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBMDMStaging = sString2;
                                }
                                break;
                            case "SCCMStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBSCCMStaging = sString2;
                                }
                                break;
                            case "EmpirumStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBEmpirumStaging = sString2;
                                }
                                break;
                            case "ADStagingDB":
                                if (dbNr == 0)
                                {
                                    M42SQLDBADStaging = sString2;
                                    dbNr++;
                                }
                                break;
                            case "installationID":
                                M42InstallationID = sString2;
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
                WorkflowExceptions += e.ToString();
            }
            
        }
    }

}
