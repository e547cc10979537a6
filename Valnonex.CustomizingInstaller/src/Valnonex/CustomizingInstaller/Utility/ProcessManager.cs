using System;
using System.Diagnostics;
using System.IO;
using System.Deployment.Application;

namespace Valnonex.CustomizingInstaller.Utility
{
    public class ProcessManager
    {
        private static TextWriterTraceListener _fileListener;

        public static TextWriterTraceListener FileListener
        {
            set { _fileListener = value; }
        }

        // execute process
        /// <summary>
        /// Startet ein Programm mit Parameter in einem Working Directory.
        /// Wartet auf das Ende und gibt das Process-Objekt zurück.
        /// </summary>
        /// <param name="workingDirectory">Pfad zu dem Verzeichnis, von dem das Programm als Startverzeichnis gestartet wird.</param>
        /// <param name="fileName">Name (ggf. vollständiger Name) des zu startenden Programms.</param>
        /// <param name="arguments">Parameter-String</param>
        /// <returns>Process-Objekt; gibt null bei Nicht-Vorhandensein des gestarteten Programms zurück.</returns>
        public static Process ExecuteProcess(string workingDirectory, string fileName, string arguments)
        {
            string filePath = fileName;
            string parameters = arguments;

            if (File.Exists(filePath))
            {
                var info = new ProcessStartInfo("\"" + filePath + "\"", parameters);
                info.WorkingDirectory = workingDirectory;
                info.RedirectStandardError = true;
                info.RedirectStandardOutput = true;
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                var proc = Process.Start(info);

                var errorReading = proc.StandardError.ReadToEndAsync();
                string output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit(300000);
                string error = errorReading.Result;
                if (_fileListener != null)
                {
                    _fileListener.WriteLine("Updating DB-Schema progress :");
                    _fileListener.Write(output);
                    if (error != null && error.Length > 0)
                    {
                        _fileListener.WriteLine("Updating DB-Schema errors : ");
                        _fileListener.Write(error);
                        throw new InvalidDeploymentException(error);
                    }
                }
                return proc;
            }
            return null;
        }
    }
}
