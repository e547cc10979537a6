/*
 * Names service store data classes as enum values, each with a Description attribute whose text
 * matches its member name, so callers can read the class name from the attribute. Values run from
 * 0 to 7 without gaps.
 */
using System.ComponentModel;

namespace Valnonex.UEMConsole.Common.Models.Enums.ServiceStore
{
    public enum ServiceStoreDataDefinitions
    {
        /// <summary>
        /// Instance shares value 0, so ToString or Enum.GetName on 0 may return either name. The
        /// shared Description text keeps attribute lookups consistent.
        /// </summary>
        [Description("SPSComputerClassBase")]
        SPSComputerClassBase = 0,
        // The name that the device mapping of the service (another version) gives the same class.
        [Description("SPSComputerClassBase")]
        Instance = SPSComputerClassBase,
        [Description("SPSArticleClassBase")]
        SPSArticleClassBase = 1,
        [Description("UEMGroupAssignmentClass")]
        UEMGroupAssignmentClass = 2,
        [Description("UEMDeviceRolloutProgressGeneralClass")]
        UEMDeviceRolloutProgressGeneralClass = 3,
        [Description("UEMDeviceInfoInAssignmentGroupClass")]
        UEMDeviceInfoInAssignmentGroupClass = 4,
        [Description("UEMObjectInfoInAssignmentGroupClass")]
        UEMObjectInfoInAssignmentGroupClass = 5,
        [Description("UEMObjectRolloutProgressGeneralClass")]
        UEMObjectRolloutProgressGeneralClass = 6,
        [Description("UEMGroupRolloutProgressGeneralClass")]
        UEMGroupRolloutProgressGeneralClass = 7,
    }
}
