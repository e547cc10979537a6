// Stand-in for the platform's hosting contracts (Valnonex.Hosting.Contracts), which cannot be had here.
// The host hands its resolver to the controllers and services; they ask it for the services they use.
using System;

namespace Valnonex.Hosting.Contracts
{
    public interface IDependencyResolver
    {
        object GetService(Type serviceType);
    }
}
