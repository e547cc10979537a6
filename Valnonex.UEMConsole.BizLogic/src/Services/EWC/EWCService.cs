/*
 * Finds where a device's Empirum client writes its log: looks the device up by object ID, requires
 * it to have an Empirum client ID, and asks the endpoint service for the computer variable LogPath
 * of that client. A missing device or a device without a client throws rather than returning null.
 */
using System.Linq;
using Valnonex.Common;
using Valnonex.Hosting.Contracts;
using Valnonex.UEMConsole.BizLogic.Services.Empirum;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.EWC;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;

namespace Valnonex.UEMConsole.BizLogic.Services.EWC
{
    /// <summary>
    /// Where the Empirum client of a device writes its log: the Empirum variable LogPath of the client's computer.
    /// </summary>
    public class EWCService : IEWCService
    {
        public const string LogPathVariable = "LogPath";

        readonly IDependencyResolver _resolver;

        public EWCService(IDependencyResolver resolver)
        {
            _resolver = resolver;
        }

        public string GetDeviceLogPath(string deviceObjId)
        {
            var devices = (IServiceStoreDeviceService)_resolver.GetService(typeof(IServiceStoreDeviceService));
            // Guid.Parse throws FormatException for an ID that is not a GUID before any lookup,
            // and rewrites a valid one in the standard lowercase hyphenated form for the where
            // clause.
            var device = devices.GetByWhereExpression($"[Expression-ObjectID] = '{System.Guid.Parse(deviceObjId)}'").SingleOrDefault()
                ?? throw new PandoraException($"The device {deviceObjId} does not exist.");
            if (device.EmpirumClientId == null)
            {
                throw new PandoraException($"The device {device.Name} is not an Empirum client.");
            }
            // The resolver must return the concrete EmpirumEndpointService for this interface,
            // otherwise the cast throws InvalidCastException.
            var empirum = (EmpirumEndpointService)_resolver.GetService(typeof(IEmpirumEndpointService));
            return empirum.GetVariableValue(device.EmpirumClientId.ToString(), VarObjecttype.Computer, LogPathVariable);
        }
    }
}
