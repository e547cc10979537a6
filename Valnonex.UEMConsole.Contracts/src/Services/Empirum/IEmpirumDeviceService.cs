/*
 * Contract for Empirum devices that combines the device action and multi-item services for
 * EmpirumDeviceDomain, and adds creating a device and finding one by name.
 */
using Valnonex.UEMConsole.Contracts.Models.OperationsResults;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Contracts.Services.Base;
using Valnonex.UEMConsole.Domain.Commands.Software;
using Valnonex.UEMConsole.Domain.Models.Empirum;

namespace Valnonex.UEMConsole.Contracts.Services.Empirum
{
    public interface IEmpirumDeviceService : IEmpirumDeviceActionService, IMultipleItemsServiceUnwarranted<EmpirumDeviceDomain>
    {
        /// <summary>
        /// The outcome comes back wrapped in BaseOperationResult rather than as a bare device.
        /// </summary>
        BaseOperationResult<EmpirumDeviceDomain> Insert(string name, string domain, string macAddress, bool isDomain);
        BaseOperationResult<EmpirumDeviceDomain> GetByName(string name);
    }
}
