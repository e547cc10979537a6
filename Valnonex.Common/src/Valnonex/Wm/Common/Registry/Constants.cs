/*
 * Holds the registry path of the product's uninstall entry under the 32-bit registry view on
 * 64-bit Windows.
 */
#nullable disable

namespace Valnonex.Wm.Common.Registry
{
    public static class Constants
    {
        public const string UninstallRegistryPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Valnonex";
    }
}
