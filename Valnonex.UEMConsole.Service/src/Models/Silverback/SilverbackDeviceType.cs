/*
 * Holds a single device type name, used in the DeviceTypes list of SilverbackTag.
 */
namespace Valnonex.UEMConsole.Service.Models.Silverback
{
    public class SilverbackDeviceType
    {
        public string DeviceType { get; set; }
    }
}
