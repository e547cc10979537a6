/*
 * Offers a registry reader whose ReadKey returns an empty string for any name.
 */
using Microsoft.Win32;

namespace CustomizingInstaller.Helpers
{
    public class RegistryManager
    {
        public static string ReadKey(string name)
        {
            return "";
        }
    }
}
