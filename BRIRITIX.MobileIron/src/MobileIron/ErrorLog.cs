/*
 * Defines enums for device statuses, label actions and log levels, plus a static logger that
 * appends one timestamped, level-tagged line per call to a file. SetLogFile must run before
 * WriteToLog, because it loads configuration and sets GlobalConfig.LogFilePath. WriteToLog never
 * throws. It records failures in GlobalConfig.ErrorString, and a successful write clears that
 * string.
 */
using System;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public enum DeviceStatuses
    {
        ACTIVE,
        IENROLL_VERIFIED,
        IENROLL_INPROGRESS,
        IENROLL_COMPLETE,
        INFECTED,
        LOST,
        RETIRED,
        VERIFIED,
        VERIFICATION_PENDING,
        EXPIRED,
        WIPED
    };

    public enum LabelActions
    {
        apply,
        remove
    };

    // Log levels of ErrorLog.WriteToLog
    public enum ADAPConstEnum
    {
        Info = 1,
        Warn = 2,
        Error = 3
    };

    public class ErrorLog
    {
        public static void SetLogFile()
        {
            SPSConfig.ReadSPSConfigData();
            // The installation directory is joined by plain concatenation, so it must already end
            // with a path separator for the Logs\ folder to sit inside it.
            GlobalConfig.LogFilePath = GlobalConfig.M42InstallationDirectory + @"Logs\" + GlobalConfig.FileMobileIronErrorLog;
        }

        /// <summary>
        /// This function writes a message (string) into the log file. You can optionally pass errorlevel (3=Error, 2=Warning, 1=Info)
        /// </summary>
        /// <param name="LogText"></param>
        /// <param name="errorlevel"></param>
        public static void WriteToLog(String LogText = "", int errorlevel = 1)
        {
            try
            {
                // Levels other than 1, 2 or 3 get no tag, so such a line carries only the
                // timestamp and the text.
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

                LogText = CustomDate.Now("dt") + " " + LogText;

                // The literal "./" counts as an unset path. Then nothing is written, and the
                // message is appended to ErrorString rather than replacing it.
                if (GlobalConfig.LogFilePath != "./")
                {
                    try
                    {
                        // FileMode.Append creates the file if it is missing and writes at its end,
                        // so each call adds exactly one line.
                        var writer = new StreamWriter(new FileStream(GlobalConfig.LogFilePath, FileMode.Append));
                        writer.WriteLine(LogText);
                        writer.Close();
                        GlobalConfig.ErrorString = ""; 
                    }
                    catch (Exception ErrorMessage)
                    {
                        GlobalConfig.ErrorString = ErrorMessage.ToString();
                    }
                }
                else
                {
                    GlobalConfig.ErrorString = GlobalConfig.ErrorString + "The specified Logfolder (" + GlobalConfig.LogFilePath + ") does not exist." + "\r\n";
                }
            }
            catch (Exception Fehler)
            {
                GlobalConfig.ErrorString = Fehler.ToString();
            }
        }
    }
}
