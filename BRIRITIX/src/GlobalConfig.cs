/*
 * Static state shared across the process: the log file path, the installation directory and
 * accumulated error text. InitializeConfig fills the log path.
 */
namespace BRIRITIX
{
    public class GlobalConfig
    {
        public static string LogFilePath = string.Empty;

        public static string M42InstallationDirectory = string.Empty;

        public static string ErrorString = string.Empty;

        public static void InitializeConfig()
        {
            ErrorLog.SetLogFile();
        }
    }
}
