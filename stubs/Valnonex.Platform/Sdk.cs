// Stand-in for the platform SDK's activation types (Valnonex.SDK.Contracts), which cannot be had here.
using System;

namespace Valnonex.SDK.Contracts
{
    public enum ActivationScope
    {
    }

    [Flags]
    public enum EmpirumActivationFlags
    {
    }
}
