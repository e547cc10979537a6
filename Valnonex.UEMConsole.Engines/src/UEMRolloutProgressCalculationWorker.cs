/*
 * Runs five service-store rollout progress calculations in a fixed sequence each time the worker
 * is activated. The constructor creates each service once, and the same instances are reused on
 * every activation. Activate casts each service to its IServiceStoreRolloutProgressBaseService
 * view and calls Calculate in this order: device general, device per assignment group, group
 * general, object general, object per assignment group. Any exception is rethrown wrapped in a
 * general failure exception.
 */
using System;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore.RolloutProgress;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;
using update4u.SPS.Engines;

namespace Valnonex.UEMConsole.Engines
{
    public class UEMRolloutProgressCalculationWorker : EngineWorker, IUEMRolloutProgressCalculationWorker
    {
        #region Fields

        private IServiceStoreDeviceRolloutProgressPerAssignmentGroupService _serviceStoreDeviceRolloutProgressPerAssignmentGroupService;
        private IServiceStoreDeviceRolloutProgressGeneralService _serviceStoreDeviceRolloutProgressGeneralService;
        private IServiceStoreGroupRolloutProgressGeneralService _serviceStoreGroupRolloutProgressGeneralService;
        private IServiceStoreObjectRolloutProgressPerAssignmentGroupService _serviceStoreObjectRolloutProgressPerAssignmentGroupService;
        private IServiceStoreObjectRolloutProgressGeneralService _serviceStoreObjectRolloutProgressGeneralService;
        private readonly object _lock = new object();

        #endregion

        #region Ctor

        public UEMRolloutProgressCalculationWorker()
        {
            _serviceStoreDeviceRolloutProgressGeneralService = new ServiceStoreDeviceRolloutProgressGeneralService();
            _serviceStoreDeviceRolloutProgressPerAssignmentGroupService = new ServiceStoreDeviceRolloutProgressPerAssignmentGroupService();
            // Passes the existing per-assignment-group device service, so the group service and
            // this worker hold the same instance.
            _serviceStoreGroupRolloutProgressGeneralService = new ServiceStoreGroupRolloutProgressGeneralService(
                _serviceStoreDeviceRolloutProgressPerAssignmentGroupService);
            _serviceStoreObjectRolloutProgressGeneralService = new ServiceStoreObjectRolloutProgressGeneralService();
            _serviceStoreObjectRolloutProgressPerAssignmentGroupService = new ServiceStoreObjectRolloutProgressPerAssignmentGroupService();
        }

        #endregion

        public override void Activate(DTO activationParms)
        {
            try
            {
                // The lock is held for the whole sequence, so a second Activate on this worker
                // waits until the first has run all five calculations.
                lock (_lock)
                {
                    ((IServiceStoreRolloutProgressBaseService<UEMDeviceRolloutProgressGeneralDomain>)_serviceStoreDeviceRolloutProgressGeneralService).Calculate();
                    ((IServiceStoreRolloutProgressBaseService<UEMRolloutProgressPerAssignmentGroupDomain>)_serviceStoreDeviceRolloutProgressPerAssignmentGroupService).Calculate();
                    ((IServiceStoreRolloutProgressBaseService<UEMGroupRolloutProgressGeneralDomain>)_serviceStoreGroupRolloutProgressGeneralService).Calculate();
                    ((IServiceStoreRolloutProgressBaseService<UEMObjectRolloutProgressGeneralDomain>)_serviceStoreObjectRolloutProgressGeneralService).Calculate();
                    ((IServiceStoreRolloutProgressBaseService<UEMRolloutProgressPerAssignmentGroupDomain>)_serviceStoreObjectRolloutProgressPerAssignmentGroupService).Calculate();
                }
            }
            catch (Exception e)
            {
                // Keeps the original exception as InnerException. Calculations after the failing
                // one do not run in this activation.
                throw new Exception("The rollout progress calculation failed.", e);
            }
        }
    }
}
