/*
 * Runs a list of shell commands one after another through "cmd /c". Each runs without a window,
 * with standard output redirected, in the working directory held in _destinationPath. Every call
 * blocks until that command's output has been read to its end.
 */
using System;
using System.Diagnostics;
using Valnonex.CustomizingInstaller.Utility;


namespace Valnonex.CustomizingInstaller.Controls
{
    /* Handle execution of shell commands */
    public static class ProgressControl
    {

        private static string _destinationPath;

        #region Execution of Post Command

        public static void ExecuteShellCommands(Executable[] exeCommands)
        {
            foreach (var exeCommand in exeCommands)
            {
                // Trimming comes first, so commands that are only whitespace are skipped. Command
                // must not be null, because this line is outside the try.
                var trimmedCommand = exeCommand.Command.Trim();

                if (string.IsNullOrEmpty(trimmedCommand))
                {
                    continue;
                }

                // A failure to start or read one command is caught here, and the loop goes on to
                // the next command.
                try
                {
                    var processInfo = new ProcessStartInfo("cmd", "/c " + trimmedCommand)
                    {
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        WorkingDirectory = _destinationPath
                    };

                    var process = new Process { StartInfo = processInfo };

                    process.Start();

                    // ReadToEnd waits until the process closes its output, so one command finishes
                    // writing before the next one starts.
                    var processOutput = process.StandardOutput.ReadToEnd();
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
    }
}
