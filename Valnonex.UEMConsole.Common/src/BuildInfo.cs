using System;
using System.IO;

namespace Valnonex.UEMConsole.Common
{
    /// <summary>
    /// Build information of the UEM console: the build date is the time the assembly was written.
    /// </summary>
    public static class BuildInfo
    {
        public static DateTime BuildDateUtc { get; } = File.GetLastWriteTimeUtc(typeof(BuildInfo).Assembly.Location);
    }
}
