/*
 * Writes time-stamped, level-tagged lines to a log file in the installation's Logs folder, and
 * records failures in GlobalConfig.ErrorString instead of throwing. SetLogFile, which
 * GlobalConfig.InitializeConfig calls, must run first so LogFilePath names a real file; otherwise
 * the write fails and only ErrorString records it.
 */
using System;
using System.Linq;

namespace BRIRITIX
{
    public class ErrorLog
    {
        public static void SetLogFile()
        {
            SPSConfig.ReadSPSConfigData();
            // The directory is concatenated with "Logs\" directly, with no separator added between
            // them.
            GlobalConfig.M42InstallationDirectory = SPSConfig.M42InstallationDirectory;

            GlobalConfig.LogFilePath = GlobalConfig.M42InstallationDirectory + @"Logs\BRIRITIX.Workflow.Activities.log";
        }

        /// <summary>
        /// Levels other than 1 to 3 get no tag. Every line starts with CustomDate.Now() in its
        /// YYYY-MM-DD@hh:mm:ss form.
        /// </summary>
        public static void WriteToLog(string LogText = "", int errorlevel = 1)
        {
            // 1 -> Info
            // 2 -> Warning
            // 3 -> Critical Error

            if (errorlevel == 1)
            {
                LogText = "[INFO] " + LogText;
            }

            if (errorlevel == 2)
            {
                LogText = "[WARN] " + LogText;
            }

            if (errorlevel == 3)
            {
                LogText = "[ERROR] " + LogText;
            }

            LogText = CustomDate.Now() + " " + LogText;

            // A LogFilePath of "./" is treated as having no log folder, and this is reported in
            // ErrorString instead of a write.
            if (GlobalConfig.LogFilePath != "./")
            {
                try
                {
                    // FileMode.Append creates the file if it is missing and writes at its end. A
                    // successful write clears ErrorString entirely.
                    System.IO.StreamWriter LogFile = new System.IO.StreamWriter(new System.IO.FileStream(GlobalConfig.LogFilePath, System.IO.FileMode.Append));

                    LogFile.WriteLine(LogText);
                    LogFile.Close();

                    GlobalConfig.ErrorString = "";
                }
                catch(Exception Err)
                {
                    GlobalConfig.ErrorString = GlobalConfig.ErrorString + Err.ToString() + "\r\n";
                }
            }
            else
            {
                GlobalConfig.ErrorString = GlobalConfig.ErrorString + "The specified Logfolder ("+ GlobalConfig.LogFilePath +") does not exist.\r\n";
            }
        }
    }
}
