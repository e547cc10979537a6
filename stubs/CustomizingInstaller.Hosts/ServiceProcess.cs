// Stand-in for Windows services (System.ServiceProcess.ServiceController), which this machine has not.
// A service is known once it is named; it starts out Running, Stop and Start change its status at
// once, and each call is written to HostLog ("service stop NAME", "service start NAME").
using System;
using System.Collections.Generic;
using Valnonex.CustomizingInstaller.Hosts;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        static readonly Dictionary<string, ServiceControllerStatus> _states = new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get
            {
                lock (_states) return _states.TryGetValue(ServiceName, out var status) ? status : ServiceControllerStatus.Running;
            }
        }

        public ServiceController[] DependentServices => new ServiceController[0];

        public void Refresh() { }

        public void Stop() => Set(ServiceControllerStatus.Stopped, "stop");

        public void Start() => Set(ServiceControllerStatus.Running, "start");

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            if (Status != desiredStatus)
                throw new System.TimeoutException($"Service {ServiceName} did not reach {desiredStatus}.");
        }

        public void Close() { }

        public void Dispose() { }

        void Set(ServiceControllerStatus status, string verb)
        {
            lock (_states) _states[ServiceName] = status;
            HostLog.Add($"service {verb} {ServiceName}");
        }
    }
}
