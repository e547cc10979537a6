/*
 * Holds the PowerShell execution policy that the installer configuration requires, defaulting to
 * Undefined.
 */
using System;
using System.Xml.Serialization;
using Microsoft.PowerShell;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class PowerShellExecutionPolicy
    {
        [XmlAttribute]
        public ExecutionPolicy Required = ExecutionPolicy.Undefined;
    }
}
