// Domain models of the UEM console that the contracts, the service and the engine name; members are
// the ones that their callers and the AutoMapper maps of the service (Valnonex.UEMConsole.Service, by member name) read.
using System;
using System.Collections.Generic;
using Valnonex.UEMConsole.Domain.Models.Enums;
using Valnonex.UEMConsole.Domain.Models.RolloutProgress;

namespace Valnonex.UEMConsole.Domain.Models
{
    /// <summary>
    /// ID and ObjectID are separate Guids and are Guid.Empty when unset, just as LastSeen is
    /// DateTime.MinValue. The service's OData model reads UEMDevice.LastSeen as DateTimeOffset.
    /// </summary>
    public class UEMDeviceDomain
    {
        public Guid ID { get; set; }
        public Guid ObjectID { get; set; }
        public string SPSTypeName { get; set; }
        public string Name { get; set; }
        public string OSPlatform { get; set; }
        public string OSVersion { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string Location { get; set; }
        public DateTime LastSeen { get; set; }
        public string InventoryNumber { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// The Guid reference and its display name are separate members. Null means no value, and
        /// nothing here keeps the two in step.
        /// </summary>
        public Guid? PrincipalUser { get; set; }
        public string PrincipalUserName { get; set; }
        public Guid? OrganizationalUnit { get; set; }
        public string OrganizationalUnitName { get; set; }
        /// <summary>
        /// These codes are nullable, so null (no value) stays distinct from 0.
        /// </summary>
        public int? ManagementTypeValue { get; set; }
        public string ManagementTypeString { get; set; }
        public int? TypeValue { get; set; }
        public int? StatusValue { get; set; }
        public int? OwnershipValue { get; set; }
        /// <summary>
        /// A nullable int, separate from the Guid identifiers above, that is null when unset.
        /// </summary>
        public int? EmpirumClientId { get; set; }
        /// <summary>
        /// Null until a caller sets it; the derived progress types reuse the same three values.
        /// </summary>
        public UEMBaseRolloutProgressValuesDomain RolloutProgressValues { get; set; }
    }

    /// <summary>
    /// Every identifier is a nullable Guid, so any of them can be left unset.
    /// </summary>
    public class UEMAssignmentGroupDomain
    {
        public Guid? Id { get; set; }
        public Guid? ParentId { get; set; }
        public Guid? EmpirumId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? Status { get; set; }
        public DateTime? RolloutStart { get; set; }
    }

    public class UEMSoftwareDomain
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Has three states: true, false, or null when unset.
        /// </summary>
        public bool? InstallReady { get; set; }
    }

    /// <summary>
    /// ServiceStoreUEMSettingsService.Get fills this from the global configuration row, leaving a
    /// member null when its column is absent or DBNull.
    /// </summary>
    public class EmpirumSettingsDomain
    {
        public string Protocol { get; set; }
        public string IP { get; set; }
        public int? Port { get; set; }
    }

    /// <summary>
    /// That service's Get always sets EmpirumSettings, so a value it returns never has this null.
    /// </summary>
    public class UEMSettingsDomain
    {
        public EmpirumSettingsDomain EmpirumSettings { get; set; }
    }
}

namespace Valnonex.UEMConsole.Domain.Models.Enums
{
    public enum UEMManagementSystemTypeDomain
    {
    }
}

namespace Valnonex.UEMConsole.Domain.Models.RolloutProgress
{
    /// <summary>
    /// The device, object and per-group progress types share this base. All three values are
    /// nullable, so null stays distinct from 0.
    /// </summary>
    public class UEMBaseRolloutProgressValuesDomain
    {
        public int? Total { get; set; }
        public int? Installed { get; set; }
        public decimal? Progress { get; set; }
    }

    /// <summary>Progress of one device over the services of all active assignment groups it is in.</summary>
    public class UEMDeviceRolloutProgressGeneralDomain : UEMBaseRolloutProgressValuesDomain
    {
        public Guid DeviceObjectId { get; set; }
    }

    /// <summary>Share (percent) and number of a group's devices whose rollout is complete, partial or not started.</summary>
    public class UEMGroupRolloutProgressGeneralDomain
    {
        public Guid GroupObjectId { get; set; }
        /// <summary>
        /// The shares are nullable decimals while the Absolute counts are plain ints, so a group
        /// with no shares set still reports counts of 0.
        /// </summary>
        public decimal? FullyComplete { get; set; }
        public decimal? PartialyComplete { get; set; }
        public decimal? NotStarted { get; set; }
        public int FullyCompleteAbsolute { get; set; }
        public int PartialyCompleteAbsolute { get; set; }
        public int NotStartedAbsolute { get; set; }
    }

    /// <summary>Progress of one service (software) over the devices of all active assignment groups it is in.</summary>
    public class UEMObjectRolloutProgressGeneralDomain : UEMBaseRolloutProgressValuesDomain
    {
        public Guid ObjectId { get; set; }
    }

    /// <summary>Progress of one device (over the group's services) or one service (over the group's devices) in one assignment group.</summary>
    public class UEMRolloutProgressPerAssignmentGroupDomain : UEMBaseRolloutProgressValuesDomain
    {
        /// <summary>
        /// Holds either a device Guid or a service Guid, and nothing in the type records which one.
        /// </summary>
        public Guid ObjectId { get; set; }
        public Guid AssignmentGroupObjectId { get; set; }
        /// <summary>
        /// Spelled IsErrorOccured; mapping by member name depends on this exact spelling.
        /// </summary>
        public bool IsErrorOccured { get; set; }
    }
}

namespace Valnonex.UEMConsole.Domain.Models.Silverback
{
    public class SilverbackDeviceTypeDomain
    {
        public string DeviceType { get; set; }
    }

    public class SilverbackTagDomain
    {
        public int TagId { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Has no initializer, so DeviceTypes is null until set rather than an empty list; the five
        /// flags default to false.
        /// </summary>
        public List<SilverbackDeviceTypeDomain> DeviceTypes { get; set; }
        public bool IsProfileEnabled { get; set; }
        public bool IsPolicyEnabled { get; set; }
        public bool IsAppEnabled { get; set; }
        public bool IsContentEnabled { get; set; }
        public bool IsAutoPopulationEnabled { get; set; }
    }
}

namespace Valnonex.UEMConsole.Domain.Models.Chart
{
    /// <summary>
    /// Pairs a management system name with a Count for one chart entry.
    /// </summary>
    public class ManagmentSystemChartInfo
    {
        public string ManagmentSystem { get; set; }
        public int Count { get; set; }
    }
}

namespace Valnonex.UEMConsole.Domain.Models.Empirum
{
    public class EmpirumDeviceDomain
    {
    }
}

namespace Valnonex.UEMConsole.Domain.Models.Empirum.AssignmentGroups
{
    public class DistributionOptionsDomain
    {
    }
}

namespace Valnonex.UEMConsole.Domain.Commands.Software
{
    public interface ISoftwareService
    {
    }
}
