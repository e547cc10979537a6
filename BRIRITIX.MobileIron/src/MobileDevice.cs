/*
 * Plain data holders for device spaces, labels, applications and devices. Each class is only a set
 * of public auto-properties with no logic. Every property is typed String, so counts, flags, dates
 * and ids are all kept as text and must be parsed by whoever needs a number, boolean or date.
 */
using System;
using System.Activities;

namespace BRIRITIX
{
    /// <summary>
    /// One device space. deviceCount and priority are text, so sorting or comparing them as strings
    /// puts "10" before "9".
    /// </summary>
    public class MobileIronDeviceSpace
    {
        public String name { get; set; }
        public String id { get; set; }
        public String criteria { get; set; }
        public String deviceCount { get; set; }
        public String status { get; set; }
        public String priority { get; set; }
        /// <summary>
        /// All administrators of the space fit in this single string; splitting it into separate
        /// names is left to the reader.
        /// </summary>
        public String admins { get; set; }

    }

    /// <summary>
    /// One label. Like the other classes it carries no validation, so any property is null when it
    /// was never set.
    /// </summary>
    public class MobileIronLabel
    {
        public String name { get; set; }
        public String id { get; set; }
        public String description{ get; set; }
        /// <summary>
        /// isStatic and isESSearch are flags held as text, so checking them means parsing or
        /// comparing the text, not testing a bool.
        /// </summary>
        public String isStatic{ get; set; }
        public String criteria{ get; set; }
        public String deviceCount { get; set; }
        /// <summary>
        /// Space id of the label, kept as a string. Matching it to MobileIronDeviceSpace.id is an
        /// ordinary string comparison, so both must be formatted identically to match.
        /// </summary>
        public String deviceSpaceId { get; set; }
        public String isESSearch { get; set; }
    }

    /// <summary>
    /// One application entry. version is text, so comparing versions as strings ranks "10.0" below
    /// "9.0".
    /// </summary>
    public class MobileApplication
    {
        public String name { get; set; }
        public String identifier { get; set; }
        public String version { get; set; }
        public String platformType { get; set; }
        public String status { get; set; }
        public String vpnname { get; set; }
        public String manufacturer { get; set; }

    }

    /// <summary>
    /// One device record with a wide, flat set of attributes whose names mix snake_case, camelCase
    /// and PascalCase. Nothing here maps them, so any code that binds by property name depends on
    /// this exact spelling and case.
    /// </summary>
    public class MobileDevice
    {
        public String uuid_common { get; set; }
        public String uuid_user { get; set; }
        public String ip_address { get; set; }
        public String it_policy_result { get; set; }
        /// <summary>
        /// Current_MCC/Current_MNC and SIM_MCC/SIM_MNC are separate properties, so the current
        /// network codes and the SIM codes are stored independently.
        /// </summary>
        public String Current_MNC { get; set; }
        public String locale { get; set; }
        public String ModemFirmwareVersion { get; set; }
        public String client_build_date { get; set; }
        public String IsMDMLostModeEnabled { get; set; }
        public String sd_card_encrypted { get; set; }
        public String iPhone_PRODUCT { get; set; }
        public String first_name { get; set; }
        public String current_operator_name { get; set; }
        public String osUpdateStatus { get; set; }
        public String IsMDMServiceEnrolledDevice { get; set; }
        public String Supervised { get; set; }
        public String wifi_mac_address { get; set; }
        /// <summary>
        /// imsi and registration_imsi are distinct values, and nothing here keeps them equal.
        /// </summary>
        public String imsi { get; set; }
        public String device_encrypted { get; set; }
        public String iPhone_UDID { get; set; }
        public String security_reason_code { get; set; }
        public String PasscodeIsCompliantWithProfiles { get; set; }
        public String mdm_managed { get; set; }
        public String DataRoamingEnabled { get; set; }
        public String location { get; set; }
        public String CarrierSettingsVersion { get; set; }
        /// <summary>
        /// Memory and storage capacity and free space, like battery_level, are text with no unit
        /// stated here, so any arithmetic needs parsing first.
        /// </summary>
        public String memory_capacity { get; set; }
        public String security_state { get; set; }
        public String SIM_MNC { get; set; }
        public String creation_date { get; set; }
        public String background_status { get; set; }
        public String IsCloudBackupEnabled { get; set; }
        public String apnsToken { get; set; }
        /// <summary>
        /// Timestamps such as this one, creation_date and registration_date are strings in whatever
        /// format was assigned, so compare them only after parsing.
        /// </summary>
        public String last_connected_at { get; set; }
        public String iPhone_MAC_ADDRESS_EN0 { get; set; }
        public String DeviceName { get; set; }
        public String registration_uuid { get; set; }
        public String data_protection { get; set; }
        public String iTunesStoreAccountIsActive { get; set; }
        public String ActivationLockBypassCode { get; set; }
        public String Subscriber_Carrier_Network { get; set; }
        public String client_version { get; set; }
        public String ethernet_mac { get; set; }
        public String model_name { get; set; }
        public String lat_long_last_captured_at { get; set; }
        public String registration_date { get; set; }
        public String iPhone_VERSION { get; set; }
        public String device_admin_enabled { get; set; }
        public String iOSBackgroundStatus { get; set; }
        public String Voice_Roaming_Enabled { get; set; }
        public String os_version { get; set; }
        public String IsActivationLockEnabled { get; set; }
        public String HardwareEncryptionCaps { get; set; }
        public String mdm_tos_accepted_date { get; set; }
        public String storage_capacity { get; set; }
        public String miclient_last_connected_at { get; set; }
        public String IsDeviceLocatorServiceEnabled { get; set; }
        public String SerialNumber { get; set; }
        public String display_size { get; set; }
        public String storage_free { get; set; }
        public String device_is_compromised { get; set; }
        public String email_address { get; set; }
        public String manufacturer { get; set; }
        public String IsDEPEnrolledDevice { get; set; }
        public String PasscodePresent { get; set; }
        public String Current_MCC { get; set; }
        public String roaming { get; set; }
        public String forceEncryptedBackup { get; set; }
        public String memory_free { get; set; }
        public String model { get; set; }
        public String vpn_ip_address { get; set; }
        public String client_name { get; set; }
        public String imei { get; set; }
        public String Locales { get; set; }
        public String last_name { get; set; }
        public String display_name { get; set; }
        public String apns_capable { get; set; }
        public String cellular_technology { get; set; }
        public String battery_level { get; set; }
        public String registration_imsi { get; set; }
        public String ProductName { get; set; }
        public String iTunesStoreAccountHash { get; set; }
        public String wakeup_status { get; set; }
        public String IsDoNotDisturbInEffect { get; set; }
        public String BluetoothMAC { get; set; }
        public String PasscodeIsCompliant { get; set; }
        public String iPhone_ICCID { get; set; }
        public String mdm_tos_accepted { get; set; }
        public String Organization_Info { get; set; }
        public String processor_architecture { get; set; }
        public String BuildVersion { get; set; }
        public String user_id { get; set; }
        public String LastCloudBackupDate { get; set; }
        public String SIM_MCC { get; set; }
        public String Languages { get; set; }
        public String PersonalHotspotEnabled { get; set; }
    }

}
