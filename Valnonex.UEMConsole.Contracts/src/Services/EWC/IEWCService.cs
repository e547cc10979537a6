/*
 * Contract returning a device's log path for a device object ID.
 */
namespace Valnonex.UEMConsole.Contracts.Services.EWC
{
    public interface IEWCService
    {
        string GetDeviceLogPath(string deviceObjId);
    }
}
