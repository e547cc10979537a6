namespace Valnonex.UEMConsole.Common.Const
{
    public static class SPSArticleClassBaseColumnDefinitions
    {
        /// <summary>
        /// object identifier
        /// </summary>
        public static string ObjectID { get; } = "SysObjectId";
        public static string ID { get; } = "ID";
        /// <summary>
        /// name
        /// </summary>
        public static string Name { get; } = "Name";
        /// <summary>
        /// identifier in Empirum system
        /// </summary>
        public static string EmpirumObjectId { get; } = "EmpirumObjectId";
        /// <summary>
        /// total count of not installed and installed UEMObject in active targetGroup
        /// </summary>
        public static string UEMObjectsTotalCountInActiveTargetGroup { get; } = "UEMObjectsTotalCountInActiveTargetGroup";
        /// <summary>
        /// total count of installed UEMObject in active targetGroup
        /// </summary>
        public static string UEMObjectsInstalledCountInActiveTargetGroup { get; } = "UEMObjectsInstalledCountInActiveTargetGroup";
        /// <summary>
        /// total count of not installed and installed UEMObject in not removed targetGroup
        /// </summary>
        public static string UEMObjectsTotalCountInTargetGroupCalculated { get; } = "UEMObjectsTotalCountInTargetGroupCalculated";
        /// <summary>
        /// total count of installed UEMObject in not removed targetGroup
        /// </summary>
        public static string UEMObjectsInstalledCountInTargetGroupCalculated { get; } = "UEMObjectsInstalledCountInTargetGroupCalculated";
        /// <summary>
        /// total count of not installed and installed UEMObject in active AssignmentGroups which contains UEMObject
        /// </summary>
        public static string UEMObjectsTotalCountInActiveGroups { get; } = "UEMObjectsTotalCountInActiveGroups";
        /// <summary>
        /// total count of installed UEMObject in active AssignmentGroups which contains UEMObject
        /// </summary>
        public static string UEMObjectsInstalledCountInActiveGroups { get; } = "UEMObjectsInstalledCountInActiveGroups";
        /// <summary>
        /// progress
        /// </summary>
        public static string UEMObjectsProgressInActiveGroups { get; } = "UEMObjectsProgressInActiveGroups";
        /// <summary>
        /// progress general installed UEMObject
        /// </summary>
        public static string UEMObjectRolloutProgressGeneralInstall { get; } = "UEMObjectRolloutProgressGeneralInstall";
        /// <summary>
        /// progress general total UEMObject
        /// </summary>
        public static string UEMObjectRolloutProgressGeneralTotal { get; } = "UEMObjectRolloutProgressGeneralTotal";
        /// <summary>
        /// progress general progress of UEMObject
        /// </summary>
        public static string UEMObjectRolloutProgressGeneralProgress { get; } = "UEMObjectRolloutProgressGeneralProgress";
    }

    public static class SPSComputerClassBaseColumnDefinitions
    {
        /// <summary>
        /// object identifier
        /// </summary>
        public static string ObjectID { get; } = "SysObjectId";
        /// <summary>
        /// numeric id in one.Net Studio
        /// </summary>
        public static string ID { get; } = "ID";
        /// <summary>
        /// name
        /// </summary>
        public static string Name { get; } = "Name";
        /// <summary>
        /// domain ONLY for DevicesObject
        /// </summary>
        public static string Domain { get; } = "Domain";
        /// <summary>
        /// serial number
        /// </summary>
        public static string SerialNumber { get; } = "SerialNumber";
        /// <summary>
        /// inventory number
        /// </summary>
        public static string InventoryNumber { get; } = "InventoryNumber";
        /// <summary>
        /// last seen
        /// </summary>
        public static string LastSeen { get; } = "LastSeen";
        /// <summary>
        /// numeric identifier of ownership as String
        /// </summary>
        public static string OwnershipPickup { get; } = "OwnershipPickup";
        /// <summary>
        /// location
        /// </summary>
        public static string Location { get; } = "Location";
        /// <summary>
        /// numeric identifier of management as String
        /// </summary>
        public static string ManagementTypePickup { get; } = "ManagementTypePickup";
        public static string ManagementTypeStr { get; } = "ManagementTypeStr";
        /// <summary>
        /// model
        /// </summary>
        public static string Model { get; } = "Model";
        /// <summary>
        /// Organigation unit object identifier 
        /// </summary>
        public static string OrganizationalUnitRef { get; } = "OrganizationalUnitRef";
        /// <summary>
        /// Organigation unit name
        /// </summary>
        public static string OrganizationalUnitName { get; } = "OrganizationalUnitName";
        /// <summary>
        /// Principal User object identifier 
        /// </summary>
        public static string PrincipalUserRef { get; } = "PrincipalUserRef";
        /// <summary>
        /// Principal User first name
        /// </summary>
        public static string PrincipalUserFirstName { get; } = "PrincipalUserFirstName";
        /// <summary>
        /// Principal User last name
        /// </summary>
        public static string PrincipalUserLastName { get; } = "PrincipalUserLastName";
        /// <summary>
        /// numeric identifier of state as String
        /// </summary>
        public static string StatusPickup { get; } = "StatusPickup";
        /// <summary>
        /// ONLY for DevicesObject
        /// numeric identifier of managementType as String
        /// </summary>
        public static string TypePickup { get; } = "TypePickup";
        /// <summary>
        /// numeric identifier of managementType as String
        /// </summary>
        public static string TypeStr { get; } = "TypeStr";
        /// <summary>
        /// identifier in Empirum system
        /// </summary>
        public static string EmpirumClientId { get; } = "EmpirumClientId";
        /// <summary>
        /// Operating system platform like Windows, Apple IOS, Google Android
        /// </summary>
        public static string OSPlatform { get; } = "OSPlatform";
        /// <summary>
        /// Operating system version
        /// </summary>
        public static string OSVersion { get; } = "OSVersion";
        /// <summary>
        /// Type Server,TabletPc, Notebook, Maschine, DeveloperPC, VirtualMachine, Desktop, CellPhone, Other
        /// </summary>
        public static string TypeName { get; } = "TypeName";

        /// <summary>
        /// total count of not installed and installed UEMDevice in active targetGroup
        /// </summary>
        public static string UEMDevicesTotalCountInActiveTargetGroup { get; } = "UEMDevicesTotalCountInActiveTargetGroup";
        /// <summary>
        /// total count of installed UEMDevice in active targetGroup
        /// </summary>
        public static string UEMDevicesInstalledCountInActiveTargetGroup { get; } = "UEMDevicesInstalledCountInActiveTargetGroup";
        /// <summary>
        /// total count of not installed and installed UEMDevice in not removed targetGroup
        /// </summary>
        public static string UEMDevicesTotalCountInTargetGroupCalculated { get; } = "UEMDevicesTotalCountInTargetGroupCalculated";
        /// <summary>
        /// total count of installed UEMDevice in not removed targetGroup
        /// </summary>
        public static string UEMDevicesInstalledCountInTargetGroupCalculated { get; } = "UEMDevicesInstalledCountInTargetGroupCalculated";
        /// <summary>
        /// total count of not installed and installed UEMDevice in active AssignmentGroups which contains UEMDevice
        /// </summary>
        public static string UEMDevicesTotalCountInActiveGroups { get; } = "UEMDevicesTotalCountInActiveGroups";
        /// <summary>
        /// total count of installed UEMDevice in active AssignmentGroups which contains UEMDevice
        /// </summary>
        public static string UEMDevicesInstalledCountInActiveGroups { get; } = "UEMDevicesInstalledCountInActiveGroups";
        /// <summary>
        /// progress
        /// </summary>
        public static string UEMDevicesProgressInActiveGroups { get; } = "UEMDevicesProgressInActiveGroups";
        /// <summary>
        /// progress general installed UEMDevice
        /// </summary>
        public static string UEMDeviceRolloutProgressGeneralInstall { get; } = "UEMDeviceRolloutProgressGeneralInstall";
        /// <summary>
        /// progress general total UEMDevice
        /// </summary>
        public static string UEMDeviceRolloutProgressGeneralTotal { get; } = "UEMDeviceRolloutProgressGeneralTotal";
        /// <summary>
        /// progress general progress of UEMDevice
        /// </summary>
        public static string UEMDeviceRolloutProgressGeneralProgress { get; } = "UEMDeviceRolloutProgressGeneralProgress";
    }
    
    public static class UEMDeviceInfoInAssignmentGroupColumnDefinitions
    {
        public static string ID { get; } = "ID";
        /// <summary>
        /// object identifier of object which is stored for a short time
        /// </summary>
        public static string ObjectID { get; } = "ObjectID";
        /// <summary>
        /// total count of uem not installed and uem installed objects for assignment group
        /// </summary>
        public static string Total { get; } = "Total";
        /// <summary>
        /// total count of uem installed objects for assignment group
        /// </summary>
        public static string Installed { get; } = "Installed";
        /// <summary>
        /// UEMDeviceInfoInAssignmentGroup progress
        /// </summary>
        public static string Progress { get; } = "Progress";
        /// <summary>
        /// error in empirum for UEMDeviceInfoInAssignmentGroup
        /// </summary>
        public static string IsErrorOccured { get; } = "IsErrorOccured";
        /// <summary>
        /// object identifier of UEMAssignmentGroup which is stored for a short time
        /// </summary>
        public static string UEMAssignmentGroup { get; } = "UEMAssignmentGroup";
        /// <summary>
        /// object identifier of UEMAssignmentGroup which is stored for a short time
        /// </summary>
        public static string UEMAssignmentGroupObjectID { get; } = "UEMAssignmentGroupObjectID";
        /// <summary>
        /// UEMDeviceInfoInAssignmentGroup name
        /// </summary>
        public static string Name { get; set; } = "SPSComputerClassBaseName";

    }

    public static class UEMGroupAssignmentClassColumnDefinitions
    {
        public static string ObjectID { get; } = "SysObjectId";
        public static string ID { get; } = "ID";
        public static string DeviceRolloutProgressId { get; } = "DeviceRolloutProgressId";
    }

    public class UEMGroupRolloutProgressGeneralClassColumnDefinition
    {
        public static string ID { get; } = "ID";
        public static string ObjectID { get; } = "ObjectID";
        public static string FullyComplete { get; } = "RPFullyComplete";
        public static string PartialyComplete { get; } = "RPPartiallyComplete";
        public static string NotStarted { get; } = "RPNotStarted";
        public static string FullyCompleteAbsolute { get; } = "RPAFullyComplete";
        public static string PartialyCompleteAbsolute { get; } = "RPAPartiallyComplete";
        public static string NotStartedAbsolute { get; } = "RPANotStarted";
    }

    public class UEMObjectInfoInAssignmentGroupColumnDefinitions
    {
        public static string ID { get; } = "ID";

        /// <summary>
        /// object identifier of object which is stored for a short time
        /// </summary>
        public static string ObjectID { get; } = "ObjectID";

        /// <summary>
        /// total count of uem not installed and uem installed objects for assignment group
        /// </summary>
        public static string Total { get; } = "Total";

        /// <summary>
        /// total count of uem installed objects for assignment group
        /// </summary>
        public static string Installed { get; } = "Installed";

        /// <summary>
        /// UEMObjectInfoInAssignmentGroup progress
        /// </summary>
        public static string Progress { get; } = "Progress";

        /// <summary>
        /// error in empirum for UEMObjectInfoInAssignmentGroup
        /// </summary>
        public static string IsErrorOccured { get; } = "IsErrorOccured";

        /// <summary>
        /// object identifier of UEMAssignmentGroup which is stored for a short time
        /// </summary>
        public static string UEMAssignmentGroup { get; } = "UEMAssignmentGroup";

        /// <summary>
        /// object identifier of UEMAssignmentGroup which is stored for a short time
        /// </summary>
        public static string UEMAssignmentGroupObjectID { get; } = "UEMAssignmentGroupObjectID";

        /// <summary>
        /// UEMObjectInfoInAssignmentGroup name
        /// </summary>
        public static string Name { get; set; } = "SPSArticleClassBaseName";
    }
}
