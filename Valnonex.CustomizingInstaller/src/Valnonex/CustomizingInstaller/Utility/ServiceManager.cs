/*
 * Stops, starts and restarts Windows services around an installation while logging to a shared
 * static listener. StopService first waits until the service has no pending state change. It then
 * stops the service only if it was running or paused, and records it in ServicesToStartAfterSetup.
 * StartService starts a service only if it is stopped. FileListener has to be set before these
 * calls: with no listener, the success log line throws inside the try, the catch finds no
 * listener, and the error is dropped without reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using CustomizingInstaller;

namespace Valnonex.CustomizingInstaller.Utility
{
    class ServiceManager
    {
        private static TextWriterTraceListener _fileListener;
        /// <summary>
        /// StopService fills this list with the services it found running or paused. This class
        /// only appends to it and never starts them from it.
        /// </summary>
        public static List<ServiceController> ServicesToStartAfterSetup = new List<ServiceController>();
        public static TextWriterTraceListener FileListener
        {
            set { _fileListener = value; }
        }

        public static void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                // remember the start time
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Stop();
                // WaitForStatus throws System.ServiceProcess.TimeoutException when the state is
                // not reached in time. That error, like any other here, is only logged and not
                // rethrown.
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // The start wait gets only what is left of the total. For example, a 30000 ms
                // timeout with a stop taking 12000 ms leaves 18000 ms to reach Running.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);

                _fileListener.WriteLine(string.Format("Service {0} restarted successfully.", serviceName));
            }
            catch (Exception e)
            {
                if (_fileListener != null)
                    _fileListener.WriteLine(string.Format("Error restarting service '{0}'. Error: '{1}'.", serviceName, e.ToString()));
            }
        }

        public static void StopService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            if (service != null)
            {
                try
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                    bool waitInUse;
                    // Refresh re-reads the status on each pass until it is none of the four
                    // pending states, so the switch below sees only Stopped, Paused or Running.
                    do
                    {
                        // wait until no state change is pending
                        service.Refresh();
                        waitInUse = (service.Status == ServiceControllerStatus.ContinuePending
                            || service.Status == ServiceControllerStatus.PausePending
                            || service.Status == ServiceControllerStatus.StartPending
                            || service.Status == ServiceControllerStatus.StopPending);
                    }
                    while (waitInUse);

                    switch (service.Status)
                    {
                        // An already stopped service is not listed, so it stays stopped after
                        // setup.
                        case ServiceControllerStatus.Stopped:
                            _fileListener.WriteLine(string.Format("Service {0} was stopped at the beginning, so it will not be restarted.", serviceName));
                            break;
                        case ServiceControllerStatus.Paused:
                        case ServiceControllerStatus.Running:
                            // The service is listed before it is stopped, so it stays marked for a
                            // later start even if the stop then fails.
                            ServicesToStartAfterSetup.Add(service);
                            _fileListener.WriteLine(string.Format("Service {0} added to list of services that have to be restarted in the end.", serviceName));
                            service.Stop();
                            service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                            _fileListener.WriteLine(string.Format("Service {0} stopped successfully.", serviceName));
                            break;
                    }
                }
                catch (Exception e)
                {
                    if (_fileListener != null)
                    {
                        _fileListener.WriteLine(string.Format("Error stopping service '{0}'. Error: '{1}'.", serviceName, e.ToString()));
                        // The full error goes to the log, and the caller gets an
                        // InvalidDataException with a German message naming the service.
                        throw new System.IO.InvalidDataException(String.Format("Service {0} konnte nicht gestoppt werden.\nEventuell könnten manche Dateien nicht kopiert werden.", serviceName));
                    }
                }
                finally
                {
                    // The controller's handle is closed whether or not the stop succeeded.
                    if (service != null)
                        service.Close();
                }
            }
        }

        public static void StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            if (service != null)
            {
                try
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    bool waitInUse;
                    do
                    {
                        // wait until no state change is pending
                        service.Refresh();
                        waitInUse = (service.Status == ServiceControllerStatus.ContinuePending
                            || service.Status == ServiceControllerStatus.PausePending
                            || service.Status == ServiceControllerStatus.StartPending
                            || service.Status == ServiceControllerStatus.StopPending);
                    }
                    while (waitInUse);

                    // Only a Stopped service is started; Running or Paused ones are left as they
                    // are, so a paused service stays paused.
                    if (service.Status == ServiceControllerStatus.Stopped)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, timeout);

                        _fileListener.WriteLine(string.Format("Service {0} started successfully.", serviceName));
                    }
                }
                catch (Exception e)
                {
                    if (_fileListener != null)
                    {
                        _fileListener.WriteLine(string.Format("Error starting service '{0}'. Error: '{1}'.", serviceName, e.ToString()));
                        // As in StopService, the full error is logged and an InvalidDataException
                        // with a German message is thrown.
                        throw new System.IO.InvalidDataException(String.Format("Service {0} konnte nicht gestartet werden.\nFalls sie die Installation fortführen müssen sie den Service neu starten.", serviceName));
                    }
                }
                finally
                {
                    if (service != null)
                        service.Close();
                }
            }
        }
    }
}
