// Stand-in for the platform's engine host (update4u.SPS.Engines), which cannot be had here. The platform
// starts an engine controller, which creates its worker and activates it; this host does that once:
//   mono SPS.Engines.Stub.exe <engine assembly> <controller type>
using System;
using System.Reflection;

namespace update4u.SPS.Engines
{
    /// <summary>The parameters of one activation of a worker.</summary>
    public class DTO
    {
    }

    public abstract class EngineWorker
    {
        public abstract void Activate(DTO activationParms);
    }

    public abstract class EngineController
    {
        protected abstract Type WorkerType { get; }

        /// <summary>Creates the worker and activates it once, as the platform does on each run of the engine.</summary>
        public void RunOnce()
        {
            var worker = (EngineWorker)Activator.CreateInstance(WorkerType);
            worker.Activate(new DTO());
        }
    }

    public static class EngineHost
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SPS.Engines.Stub.exe <engine assembly> <controller type>");
                return 2;
            }
            var controller = (EngineController)Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetType(args[1], true));
            controller.RunOnce();
            Console.WriteLine($"{args[1]} ran once");
            return 0;
        }
    }
}
