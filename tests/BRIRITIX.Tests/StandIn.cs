using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Starts a stand-in server script of stubs/ from the repository root; the script prints "listening on <port>" first.
public static class StandIn
{
    public static Process Start(string arguments, out string address)
    {
        var root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Valnonex.sln"))) root = Path.GetDirectoryName(root);
        var process = Process.Start(new ProcessStartInfo("python3", arguments)
            { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
        address = "127.0.0.1:" + process.StandardOutput.ReadLine().Split(' ').Last();
        return process;
    }
}
