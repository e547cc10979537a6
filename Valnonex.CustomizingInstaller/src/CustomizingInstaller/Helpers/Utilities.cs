/*
 * Static helpers used during a customizing install. SetupTraceListener creates the
 * TextWriterTraceListener that BackupFiles and CopyThemes receive by ref and log to, so it has to
 * run first. BackupFiles expands a file list from the application config, zips the matches and
 * then hands them on for deletion. CopyThemes copies one theme folder into every existing theme
 * folder of the installed application. The remaining methods read the install location from the
 * registry, expand a report path pattern into ReportEntry items, and pick the first non-blank
 * string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CustomizingInstaller.DataContracts;
using System.Xml.Serialization;
using System.Configuration;
using CustomizingInstaller.Controls;
using Microsoft.Win32;
using System.Linq;


namespace CustomizingInstaller.Helpers
{
    class Utilities
    {
        public static void SetupTraceListener(ref TextWriterTraceListener fileListener, string applicationName)
        {
            // The log is written next to the executable as '<applicationName>.log'. The ref
            // parameter replaces the caller's listener, and the banner is flushed at once so it
            // reaches the file before any later step runs.
            string logFolderPath = Application.StartupPath + "\\";

            if (!Directory.Exists(logFolderPath))
            {
                Directory.CreateDirectory(logFolderPath);
            }
            fileListener = new TextWriterTraceListener(logFolderPath + applicationName + ".log", "Valnonex " + applicationName + " Log");
            fileListener.WriteLine(String.Format("-----------------------------------------------------------------------\r\nBEGIN {2} LOG ON {0} - {1}\r\n-----------------------------------------------------------------------", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString(), applicationName));
            fileListener.Flush();
        }

        public static void BackupFiles(string root, ref TextWriterTraceListener fileListener, ref ChangeLogObject logObj)
        {
            string filesToRemove = ConfigurationManager.AppSettings["filesToRemove"];
            // If the filesToRemove setting is unset or empty, the whole backup is skipped without
            // a log line.
            if (filesToRemove != null && filesToRemove.Length > 0)
            {
                string[] filesArray = filesToRemove.Split(',');

                // baseOutputPath is taken relative to root. In the zip name, the company name is
                // format argument 0 but is placed after the date and time parts.
                string outputPath = Path.Combine(root, ConfigurationManager.AppSettings["baseOutputPath"]);
                fileListener.WriteLine("[Customizing Installer - Backup]: Beginning of backup");

                // Dateinamenformat: [JJJJ][MM][TT]_[UUMMSS]_[COMPANYNAME]_[FEATURENAME]_Backup.zip
                string outputZipFileName = String.Format("{1}{2}{3}_{4}{5}{6}_{0}_{7}_Backup.zip", ConfigurationManager.AppSettings["companyName"], DateTime.Now.Year.ToString("0000"), DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"), DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00"), ConfigurationManager.AppSettings["featureName"]);

                List<string> filesSaveList = new List<string>();

                fileListener.WriteLine(String.Format("[Customizing Installer - Backup] Retrieving List of files to backup"));

                foreach (string filePath in filesArray)
                {
                    if (filePath.Contains("*"))
                    {
                        int pathSeparatorPosition = filePath.LastIndexOf('/');

                        if (pathSeparatorPosition == -1)
                            pathSeparatorPosition = filePath.LastIndexOf('\\');

                        if (pathSeparatorPosition != -1)
                        {
                            string pathToFiles = Path.Combine(root, filePath.Substring(0, pathSeparatorPosition).Trim());
                            string fileName = filePath.Substring(pathSeparatorPosition + 1).Trim();

                            if (Directory.Exists(pathToFiles))
                            {
                                filesSaveList.AddRange(Directory.GetFiles(pathToFiles, fileName));
                                filesSaveList.AddRange(Directory.GetDirectories(pathToFiles, fileName));
                            }
                        }
                        else
                        {
                            // Without a separator, the pattern is matched directly in root.
                            filesSaveList.AddRange(Directory.GetFiles(root, filePath.Trim()));
                            filesSaveList.AddRange(Directory.GetDirectories(root, filePath.Trim()));
                        }
                    }
                    else
                    {
                        // A plain entry is added as a root-based path with forward slashes,
                        // whether or not it exists.
                        string relPath = Path.Combine(root, filePath.Trim());
                        relPath = relPath.Trim().Replace("\\", "/");
                        filesSaveList.Add(relPath);
                    }
                }

                if (!Directory.Exists(outputPath))
                {
                    fileListener.WriteLine(String.Format("Creating of Backup folder to: {0}", outputPath));
                    Directory.CreateDirectory(outputPath);
                    fileListener.WriteLine(string.Format("Backup folder created"));
                }

                // Backup vorhandener Dateien
                if (filesSaveList.Count > 0)
                {
                    // Archiving runs before FileHelper.DeleteFiles receives the same list, so an
                    // exception while zipping leaves that call unreached.
                    ZipHelper.CreateArchive(filesSaveList.ToArray(), outputPath, outputZipFileName, ref fileListener);

                    FileHelper.DeleteFiles(filesSaveList.ToArray(), ref fileListener, ref logObj);
                }
                else if (filesSaveList.Count == 0)
                {
                    fileListener.WriteLine(String.Format("Nothing to backup."));
                }
            }
        }

        public static void CopyThemes(string applicationPath, string sourcePath, ref ChangeLogObject logObject, ref TextWriterTraceListener fileListener)
        {
            fileListener.WriteLine("Copying skins.", "Info");

            string sourceThemeFolder = ConfigurationManager.AppSettings["ThemesFolder"];
            // Copying needs both ThemesFolder and ThemesFilter; if either is missing, the call
            // ends after an Info line.
            if (String.IsNullOrEmpty(sourceThemeFolder))
            {
                fileListener.WriteLine("ThemesFolder not set.", "Info");
                return;
            }
            fileListener.WriteLine(String.Format("ThemesFolder: '{0}'.", sourceThemeFolder), "Info");

            string filter = ConfigurationManager.AppSettings["ThemesFilter"];
            if (String.IsNullOrEmpty(filter))
            {
                fileListener.WriteLine("ThemesFilter not set.", "Info");
                return;
            }
            fileListener.WriteLine(String.Format("ThemesFilter: '{0}'.", filter), "Info");

            // ThemesFilter is a comma-separated list that is passed as is to
            // SetupFileManager.Copy.
            string[] filters = filter.Split(',');

            // A null logObject skips copying and only logs a warning.
            if (logObject != null && !String.IsNullOrEmpty(sourceThemeFolder))
            {
                string sourceFolder = System.IO.Path.Combine(sourcePath, sourceThemeFolder);
                if (!System.IO.Directory.Exists(sourceFolder))
                {
                    fileListener.WriteLine(string.Format("Folder '{0}' does not exist.", sourceFolder), "Warning");
                    fileListener.Flush();
                    return;
                }

                // The destination parent is the ThemesFolder value minus its last backslash
                // segment, placed under applicationPath. For example, 'Web\Themes\Custom' gives
                // applicationPath\Web\Themes. With no backslash, Substring(0, 0) leaves
                // applicationPath itself.
                int indexOfLastDelimiter = sourceThemeFolder.LastIndexOf('\\');
                if (indexOfLastDelimiter < 0)
                    indexOfLastDelimiter = 0;
                string destinationThemesFolder = System.IO.Path.Combine(applicationPath, sourceThemeFolder.Substring(0, indexOfLastDelimiter));
                if (!System.IO.Directory.Exists(destinationThemesFolder))
                {
                    fileListener.WriteLine(string.Format("Folder '{0}' does not exist.", destinationThemesFolder), "Warning");
                    fileListener.Flush();
                    return;
                }

                // The source theme folder is copied into every direct subfolder of that parent, so
                // each existing theme receives the same files.
                string[] destinationFolders = System.IO.Directory.GetDirectories(destinationThemesFolder);
                fileListener.WriteLine(string.Format("{0} themes folders found.", destinationFolders.Length), "Info");
                foreach (string destinationFolder in destinationFolders)
                {
                    SetupFileManager.Copy(sourceFolder, destinationFolder, ref fileListener, filters);
                }
            }
            else
            {
                if (logObject == null)
                    fileListener.WriteLine("logObject is null.", "Warning");
                if (String.IsNullOrEmpty(sourceThemeFolder))
                    fileListener.WriteLine("sourceThemeFolder is null or empty.", "Warning");
            }

            fileListener.Flush();
        }

        /// <summary>
        /// get the folder path for installation where the application is installed 
        /// </summary>
        public static string GetInstallationFolder(MainForm form)
        {
            // Reads the uninstall entry under Wow6432Node. Returns null when the key is missing or
            // when InstallLocation is absent or not a string.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Valnonex");
            return key != null ? key.GetValue("InstallLocation") as string : null;
        }

        public static ReportEntry[] GetFiles(ReportEntry entry, string root)
        {
            string file = "";
            string path = entry.FilePath;
            // Splits FilePath into a directory and a file pattern at the last backslash, or at the
            // last '/' if there is none. A value without any separator is used whole as the
            // pattern, with an empty directory.
            if (entry.FilePath != null && entry.FilePath.Length > 0 && (entry.FilePath.Contains("/") || entry.FilePath.Contains("\\")))
            {
                int positionOfLastSeparator = entry.FilePath.LastIndexOf("\\");
                if (positionOfLastSeparator == -1)
                    positionOfLastSeparator = entry.FilePath.LastIndexOf("/");

                if (positionOfLastSeparator != -1)
                {
                    file = entry.FilePath.Substring(positionOfLastSeparator + 1);
                    path = entry.FilePath.Substring(0, positionOfLastSeparator);
                }
            }
            else
            {
                path = "";
                file = entry.FilePath;
            }
            root = root.Replace("\\", "/");
            path = path.Replace("\\", "/");
            string fullPathToFile = string.Format("{0}{1}", root, path);

            List<ReportEntry> returnValues = new List<ReportEntry>();
            string[] files = Directory.GetFiles(fullPathToFile, file);
            // Each match keeps the entry's Overwrite flag and gets forward slashes, the form from
            // which ReportHelper.Deploy strips its root prefix.
            foreach (string f in files)
            {
                ReportEntry retVal = new ReportEntry();
                retVal.Overwrite = entry.Overwrite;
                retVal.FilePath = f.Replace("\\", "/");
                returnValues.Add(retVal);
            }
            return returnValues.ToArray();
        }

        public static string Coalesce(params string[] values)
        {
            // Returns the first value that is not null, empty or whitespace, or null when there is
            // none.
            return values.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s));
        }
    }
}
