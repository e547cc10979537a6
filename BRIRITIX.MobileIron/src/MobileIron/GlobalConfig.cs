/*
 * Process-wide static settings for the MobileIron activities. Output file names start as bare
 * names, and InitializeConfig turns them into full paths under an import directory derived from
 * the installation directory read through SPSConfig.
 */
using System;
using System.Activities;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public class GlobalConfig
    {
        public static String LogFilePath = String.Empty;
        public static String M42InstallationDirectory = String.Empty;
        public static String ErrorString = String.Empty;
        public static String MobileIronFileImportDirectory = String.Empty;
        public static bool ConfigIsInitialized = false;


        /// <summary>
        /// Unlike the names below, this one is not prefixed by InitializeConfig.
        /// </summary>
        public static String FileMobileIronErrorLog = "BRIRITIX.MobileIron.log";
        public static String FileMobileDevicesAllFieldsInventory = "AllDevicesHardwareInventory.csv";
        public static String FileMobileApplicationInventory = "MobileApplicationInventory.csv";
        public static String FileMobileIronDeviceSpaces = "MobileIronDeviceSpaces.csv";
        public static String FileAdminSpacesAllLabels = "SpacesAllLabels.csv";
        public static String FileDeviceLabels = "MobileDeviceLabels.csv";


        /// <summary>
        /// Prefixes each file name in place, so a second call would prefix it again; callers guard
        /// against this with ConfigIsInitialized. ConfigIsInitialized is set true even when
        /// creating the directory fails.
        /// </summary>
        public static void InitializeConfig()
        {
            SPSConfig.ReadSPSConfigData();


            M42InstallationDirectory = SPSConfig.M42InstallationDirectory;
            // Plain concatenation, so the installation directory must end with a backslash:
            // D:\App\ gives D:\App\Messages\Data\MobileIron\LastResult\.
            MobileIronFileImportDirectory = M42InstallationDirectory + "Messages\\Data\\MobileIron\\LastResult\\";


            FileMobileApplicationInventory = MobileIronFileImportDirectory + FileMobileApplicationInventory;
            FileMobileDevicesAllFieldsInventory = MobileIronFileImportDirectory + FileMobileDevicesAllFieldsInventory;
            FileMobileIronDeviceSpaces = MobileIronFileImportDirectory + FileMobileIronDeviceSpaces;
            FileAdminSpacesAllLabels = MobileIronFileImportDirectory + FileAdminSpacesAllLabels;
            FileDeviceLabels = MobileIronFileImportDirectory + FileDeviceLabels;


            // Called before the directory step, whose failure is reported through ErrorLog.
            ErrorLog.SetLogFile();

            if (!Directory.Exists(MobileIronFileImportDirectory))
            {
                try
                {
                    Directory.CreateDirectory(MobileIronFileImportDirectory);
                }
                catch (Exception ex)
                {
                    ErrorLog.WriteToLog(ex.ToString(), Convert.ToInt32(ADAPConstEnum.Error));
                }
            }

            ConfigIsInitialized = true;
        }
    }
}
