/*
 * Starts the installer either unattended or with a window. Startup records the current process and
 * hands the command-line arguments to Operations. In unattended mode it runs Operations and then
 * shuts down; otherwise it creates and shows the main window.
 */
using Valnonex.CustomizingInstaller.Utility;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows;

namespace Valnonex.CustomizingInstaller
{
  public class App : Application
  {
    /// <summary>
    /// Hides the base MainWindow with a typed static property, which stays null in unattended mode.
    /// </summary>
    public new static MainWindow MainWindow { get; private set; }

    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);
      Operations.CurrentProcess = Process.GetCurrentProcess();
      Operations.Initialize(e.Args);
      if (Operations.Unattended)
      {
        Operations.Run();
        Shutdown(); // no window was opened, so nothing else would end the program
      }
      else
      {
        MainWindow = new MainWindow();
        MainWindow.Show();
      }
    }

    [STAThread, DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public static void Main()
    {
      var application = new App();
      application.Run();
    }
  }
}
