// Stand-in for the platform's publishing of workflows and compliance rules, which cannot be had
// here. It writes each call to HostLog ("publish workflow NAME", "publish compliancerule NAME");
// an item without a name is refused.
using System;

namespace Valnonex.CustomizingInstaller.Hosts
{
    public static class PlatformHost
    {
        public static void PublishWorkflow(string name) => Publish("workflow", name);

        public static void PublishComplianceRule(string name) => Publish("compliancerule", name);

        static void Publish(string kind, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException($"A {kind} without a name cannot be published.");
            HostLog.Add($"publish {kind} {name}");
        }
    }
}
