/*
 * Fetches one device's detail record through MobileIronFunctions and exposes its fields as string
 * output arguments of a workflow activity. Execute reads the connection arguments, makes sure
 * GlobalConfig is initialized and sends the request. When the status is 200 and
 * ReadDeviceDetailData returns a non-null MobileDevice, it uses that object; otherwise it keeps a
 * freshly constructed MobileDevice. Every output is then set from the same-named member of
 * whichever object was chosen, so a failed request still assigns all outputs. No success flag or
 * error text is reported, and nothing is caught, so a request exception faults the activity.
 */
using System;
using System.Json;
using System.Activities;
using System.ComponentModel;

namespace BRIRITIX.MobileIron
{
    /// <summary>
    /// Each 02 Response property has a same-named member on MobileDevice that Execute copies into
    /// it; adding an output needs both such a member and a Set call in Execute.
    /// </summary>
    public sealed class GetDeviceDetailData : CodeActivity
    {
        /// <summary>
        /// Required; RequiredArgument makes workflow validation reject the activity when this is
        /// left unbound.
        /// </summary>
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Server { get; set; }

        /// <summary>
        /// Optional; when unbound it reads as 0 and goes to GetDeviceDetailData unchanged.
        /// </summary>
        [Category("01 Server Options")]
        public InArgument<int> Port { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Read as plain text and handed to GetDeviceDetailData together with User.
        /// </summary>
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Password { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<Guid> DeviceUUID { get; set; }

        /// <summary>
        /// Optional like Port, so an unbound value reaches the request as 0.
        /// </summary>
        [Category("01 Server Options")]
        public InArgument<int> AdminSpaceID { get; set; }



        /// <summary>
        /// All outputs are strings: values from the detail record are not parsed into numbers,
        /// dates or booleans here, so a workflow that tests them must convert the text itself.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> ip_address { get; set; }

        [Category("02 Response")]
        public OutArgument<string> it_policy_result { get; set; }

        /// <summary>
        /// Current_MNC, Current_MCC, SIM_MNC and SIM_MCC are four independent outputs; no
        /// comparison between the current and SIM values is made here.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> Current_MNC { get; set; }

        [Category("02 Response")]
        public OutArgument<string> locale { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ModemFirmwareVersion { get; set; }

        /// <summary>
        /// Date carried as text in whatever format MobileDevice holds; no DateTime parsing or
        /// time-zone handling happens in this activity.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> client_build_date { get; set; }

        /// <summary>
        /// Named like a condition but typed string, so a caller compares text rather than a bool.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> IsMDMLostModeEnabled { get; set; }

        [Category("02 Response")]
        public OutArgument<string> sd_card_encrypted { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iPhone_PRODUCT { get; set; }

        /// <summary>
        /// Filled alongside last_name and display_name; the three are copied independently, and
        /// none is built from the others here.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> first_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> current_operator_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> osUpdateStatus { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsMDMServiceEnrolledDevice { get; set; }

        [Category("02 Response")]
        public OutArgument<string> Supervised { get; set; }

        /// <summary>
        /// Address text passes through unformatted; separators and letter case are those of the
        /// MobileDevice value.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> wifi_mac_address { get; set; }

        [Category("02 Response")]
        public OutArgument<string> imsi { get; set; }

        /// <summary>
        /// Text, not bool; this activity makes no encryption check and only forwards the record's
        /// value.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> device_encrypted { get; set; }

        /// <summary>
        /// Copied from MobileDevice, not from the DeviceUUID input, so nothing here ties it to that
        /// Guid's text.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> iPhone_UDID { get; set; }

        [Category("02 Response")]
        public OutArgument<string> security_reason_code { get; set; }

        /// <summary>
        /// Forwarded separately from PasscodeIsCompliant and PasscodePresent; none is derived from
        /// another here.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> PasscodeIsCompliantWithProfiles { get; set; }

        [Category("02 Response")]
        public OutArgument<string> mdm_managed { get; set; }

        [Category("02 Response")]
        public OutArgument<string> DataRoamingEnabled { get; set; }

        /// <summary>
        /// A single string that is not split into parts here; lat_long_last_captured_at is a
        /// separate output copied on its own.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> location { get; set; }

        [Category("02 Response")]
        public OutArgument<string> CarrierSettingsVersion { get; set; }

        /// <summary>
        /// Text, not a number; arithmetic with memory_free needs both values parsed first.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> memory_capacity { get; set; }

        [Category("02 Response")]
        public OutArgument<string> security_state { get; set; }

        [Category("02 Response")]
        public OutArgument<string> SIM_MNC { get; set; }

        /// <summary>
        /// Text in the record's own format; comparing it with registration_date or other dates
        /// needs parsing first.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> creation_date { get; set; }

        [Category("02 Response")]
        public OutArgument<string> background_status { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsCloudBackupEnabled { get; set; }

        [Category("02 Response")]
        public OutArgument<string> apnsToken { get; set; }

        /// <summary>
        /// Separate from miclient_last_connected_at; each output takes its own MobileDevice member.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> last_connected_at { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iPhone_MAC_ADDRESS_EN0 { get; set; }

        /// <summary>
        /// DeviceName, model_name, model and ProductName are separate members of the record; each
        /// output copies only its own.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> DeviceName { get; set; }

        [Category("02 Response")]
        public OutArgument<string> registration_uuid { get; set; }

        [Category("02 Response")]
        public OutArgument<string> data_protection { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iTunesStoreAccountIsActive { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ActivationLockBypassCode { get; set; }

        [Category("02 Response")]
        public OutArgument<string> Subscriber_Carrier_Network { get; set; }

        [Category("02 Response")]
        public OutArgument<string> client_version { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ethernet_mac { get; set; }

        [Category("02 Response")]
        public OutArgument<string> model_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> lat_long_last_captured_at { get; set; }

        [Category("02 Response")]
        public OutArgument<string> registration_date { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iPhone_VERSION { get; set; }

        [Category("02 Response")]
        public OutArgument<string> device_admin_enabled { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iOSBackgroundStatus { get; set; }

        [Category("02 Response")]
        public OutArgument<string> Voice_Roaming_Enabled { get; set; }

        /// <summary>
        /// Version text; compared as strings, "10.1" sorts before "9.3", so parse the values before
        /// ordering versions.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> os_version { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsActivationLockEnabled { get; set; }

        [Category("02 Response")]
        public OutArgument<string> HardwareEncryptionCaps { get; set; }

        [Category("02 Response")]
        public OutArgument<string> mdm_tos_accepted_date { get; set; }

        /// <summary>
        /// A string like memory_capacity; storage_free must likewise be parsed before any
        /// subtraction.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> storage_capacity { get; set; }

        [Category("02 Response")]
        public OutArgument<string> miclient_last_connected_at { get; set; }

        /// <summary>
        /// Declared next to uuid_user but set apart from it in Execute; the order of the Set calls
        /// does not matter because each writes its own output.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> uuid_common { get; set; }

        [Category("02 Response")]
        public OutArgument<string> uuid_user { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsDeviceLocatorServiceEnabled { get; set; }

        [Category("02 Response")]
        public OutArgument<string> SerialNumber { get; set; }

        [Category("02 Response")]
        public OutArgument<string> display_size { get; set; }

        [Category("02 Response")]
        public OutArgument<string> storage_free { get; set; }

        /// <summary>
        /// Forwarded as text; this activity raises no error or flag from it.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> device_is_compromised { get; set; }

        [Category("02 Response")]
        public OutArgument<string> email_address { get; set; }

        [Category("02 Response")]
        public OutArgument<string> manufacturer { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsDEPEnrolledDevice { get; set; }


        [Category("02 Response")]
        public OutArgument<string> PasscodePresent { get; set; }

        [Category("02 Response")]
        public OutArgument<string> Current_MCC { get; set; }

        [Category("02 Response")]
        public OutArgument<string> roaming { get; set; }

        [Category("02 Response")]
        public OutArgument<string> forceEncryptedBackup { get; set; }

        [Category("02 Response")]
        public OutArgument<string> memory_free { get; set; }

        [Category("02 Response")]
        public OutArgument<string> model { get; set; }

        /// <summary>
        /// Copied separately from ip_address; neither is validated as an IP address here.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> vpn_ip_address { get; set; }

        [Category("02 Response")]
        public OutArgument<string> client_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> imei { get; set; }

        /// <summary>
        /// Whatever list format MobileDevice uses is passed on as one string; it is not split into
        /// items here.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> Locales { get; set; }

        [Category("02 Response")]
        public OutArgument<string> last_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> display_name { get; set; }

        [Category("02 Response")]
        public OutArgument<string> apns_capable { get; set; }

        [Category("02 Response")]
        public OutArgument<string> cellular_technology { get; set; }

        [Category("02 Response")]
        public OutArgument<string> battery_level { get; set; }

        /// <summary>
        /// Separate from imsi; each is copied from its own member, with no check that they agree.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> registration_imsi { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ProductName { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iTunesStoreAccountHash { get; set; }

        [Category("02 Response")]
        public OutArgument<string> wakeup_status { get; set; }

        [Category("02 Response")]
        public OutArgument<string> IsDoNotDisturbInEffect { get; set; }

        [Category("02 Response")]
        public OutArgument<string> BluetoothMAC { get; set; }

        [Category("02 Response")]
        public OutArgument<string> PasscodeIsCompliant { get; set; }

        [Category("02 Response")]
        public OutArgument<string> iPhone_ICCID { get; set; }

        /// <summary>
        /// Copied apart from mdm_tos_accepted_date; no consistency between the two is checked.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> mdm_tos_accepted { get; set; }

        [Category("02 Response")]
        public OutArgument<string> Organization_Info { get; set; }

        [Category("02 Response")]
        public OutArgument<string> processor_architecture { get; set; }

        [Category("02 Response")]
        public OutArgument<string> BuildVersion { get; set; }

        /// <summary>
        /// Text, not a number, even when the record holds only digits.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> user_id { get; set; }

        [Category("02 Response")]
        public OutArgument<string> LastCloudBackupDate { get; set; }

        [Category("02 Response")]
        public OutArgument<string> SIM_MCC { get; set; }

        /// <summary>
        /// Like Locales, one string whose internal list format is left as MobileDevice holds it.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<string> Languages { get; set; }

        [Category("02 Response")]
        public OutArgument<string> PersonalHotspotEnabled { get; set; }



        /// <summary>
        /// CodeActivity runs Execute synchronously, so the workflow waits here until
        /// GetDeviceDetailData returns.
        /// </summary>
        protected override void Execute(CodeActivityContext context)
        {
            string mobileIronHost = context.GetValue(this.Server);
            int mobileIronPort = context.GetValue(this.Port);
            string mobileIronUser = context.GetValue(this.User);
            string mobileIronPassword = context.GetValue(this.Password);
            Guid deviceUUID = context.GetValue(this.DeviceUUID);
            int adminSpaceID = context.GetValue(this.AdminSpaceID);


            // The shared configuration is loaded only when it is not yet marked initialized,
            // before MobileIronFunctions is called.
            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            // Host, port, credentials, device Guid and admin space go to the request unchanged;
            // any exception it raises ends Execute, since nothing here catches it.
            JsonReqObj jsonReqObj = MobileIronFunctions.GetDeviceDetailData(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, deviceUUID, adminSpaceID);

            // Fallback object: when the request or parsing fails, every output receives whatever a
            // freshly constructed MobileDevice holds.
            BRIRITIX.MobileDevice mobiledevice = new BRIRITIX.MobileDevice();

            // Both conditions are required. Example: status 404 skips parsing and keeps the
            // fallback; status 200 with a null parse result also keeps it; only status 200 with a
            // non-null object replaces it.
            if ((jsonReqObj.StatusCode == 200) && (MobileIronFunctions.ReadDeviceDetailData(jsonReqObj) != null))
            {
                // Replaces the fallback with the parsed record; from here on all outputs read from
                // this one object.
                mobiledevice = MobileIronFunctions.ReadDeviceDetailData(jsonReqObj);
            }

            // Each Set copies one member of mobiledevice into the output of the same name;
            // mobiledevice is never null here because it starts as a new instance and is replaced
            // only by a non-null result.
            ip_address.Set(context, mobiledevice.ip_address);
            it_policy_result.Set(context, mobiledevice.it_policy_result);
            Current_MNC.Set(context, mobiledevice.Current_MNC);
            locale.Set(context, mobiledevice.locale);
            ModemFirmwareVersion.Set(context, mobiledevice.ModemFirmwareVersion);
            client_build_date.Set(context, mobiledevice.client_build_date);
            IsMDMLostModeEnabled.Set(context, mobiledevice.IsMDMLostModeEnabled);
            sd_card_encrypted.Set(context, mobiledevice.sd_card_encrypted);
            iPhone_PRODUCT.Set(context, mobiledevice.iPhone_PRODUCT);
            first_name.Set(context, mobiledevice.first_name);
            current_operator_name.Set(context, mobiledevice.current_operator_name);
            osUpdateStatus.Set(context, mobiledevice.osUpdateStatus);
            IsMDMServiceEnrolledDevice.Set(context, mobiledevice.IsMDMServiceEnrolledDevice);
            Supervised.Set(context, mobiledevice.Supervised);
            wifi_mac_address.Set(context, mobiledevice.wifi_mac_address);
            imsi.Set(context, mobiledevice.imsi);
            device_encrypted.Set(context, mobiledevice.device_encrypted);
            iPhone_UDID.Set(context, mobiledevice.iPhone_UDID);
            security_reason_code.Set(context, mobiledevice.security_reason_code);
            PasscodeIsCompliantWithProfiles.Set(context, mobiledevice.PasscodeIsCompliantWithProfiles);
            mdm_managed.Set(context, mobiledevice.mdm_managed);
            DataRoamingEnabled.Set(context, mobiledevice.DataRoamingEnabled);
            location.Set(context, mobiledevice.location);
            CarrierSettingsVersion.Set(context, mobiledevice.CarrierSettingsVersion);
            memory_capacity.Set(context, mobiledevice.memory_capacity);
            security_state.Set(context, mobiledevice.security_state);
            SIM_MNC.Set(context, mobiledevice.SIM_MNC);
            creation_date.Set(context, mobiledevice.creation_date);
            background_status.Set(context, mobiledevice.background_status);
            IsCloudBackupEnabled.Set(context, mobiledevice.IsCloudBackupEnabled);
            apnsToken.Set(context, mobiledevice.apnsToken);
            last_connected_at.Set(context, mobiledevice.last_connected_at);
            iPhone_MAC_ADDRESS_EN0.Set(context, mobiledevice.iPhone_MAC_ADDRESS_EN0);
            DeviceName.Set(context, mobiledevice.DeviceName);
            registration_uuid.Set(context, mobiledevice.registration_uuid);
            data_protection.Set(context, mobiledevice.data_protection);
            iTunesStoreAccountIsActive.Set(context, mobiledevice.iTunesStoreAccountIsActive);
            ActivationLockBypassCode.Set(context, mobiledevice.ActivationLockBypassCode);
            Subscriber_Carrier_Network.Set(context, mobiledevice.Subscriber_Carrier_Network);
            client_version.Set(context, mobiledevice.client_version);
            ethernet_mac.Set(context, mobiledevice.ethernet_mac);
            model_name.Set(context, mobiledevice.model_name);
            lat_long_last_captured_at.Set(context, mobiledevice.lat_long_last_captured_at);
            registration_date.Set(context, mobiledevice.registration_date);
            iPhone_VERSION.Set(context, mobiledevice.iPhone_VERSION);
            device_admin_enabled.Set(context, mobiledevice.device_admin_enabled);
            iOSBackgroundStatus.Set(context, mobiledevice.iOSBackgroundStatus);
            Voice_Roaming_Enabled.Set(context, mobiledevice.Voice_Roaming_Enabled);
            os_version.Set(context, mobiledevice.os_version);
            IsActivationLockEnabled.Set(context, mobiledevice.IsActivationLockEnabled);
            HardwareEncryptionCaps.Set(context, mobiledevice.HardwareEncryptionCaps);
            mdm_tos_accepted_date.Set(context, mobiledevice.mdm_tos_accepted_date);
            storage_capacity.Set(context, mobiledevice.storage_capacity);
            miclient_last_connected_at.Set(context, mobiledevice.miclient_last_connected_at);
            uuid_common.Set(context, mobiledevice.uuid_common);
            IsDeviceLocatorServiceEnabled.Set(context, mobiledevice.IsDeviceLocatorServiceEnabled);
            SerialNumber.Set(context, mobiledevice.SerialNumber);
            display_size.Set(context, mobiledevice.display_size);
            storage_free.Set(context, mobiledevice.storage_free);
            device_is_compromised.Set(context, mobiledevice.device_is_compromised);
            email_address.Set(context, mobiledevice.email_address);
            manufacturer.Set(context, mobiledevice.manufacturer);
            IsDEPEnrolledDevice.Set(context, mobiledevice.IsDEPEnrolledDevice);
            PasscodePresent.Set(context, mobiledevice.PasscodePresent);
            Current_MCC.Set(context, mobiledevice.Current_MCC);
            roaming.Set(context, mobiledevice.roaming);
            forceEncryptedBackup.Set(context, mobiledevice.forceEncryptedBackup);
            memory_free.Set(context, mobiledevice.memory_free);
            model.Set(context, mobiledevice.model);
            vpn_ip_address.Set(context, mobiledevice.vpn_ip_address);
            client_name.Set(context, mobiledevice.client_name);
            imei.Set(context, mobiledevice.imei);
            Locales.Set(context, mobiledevice.Locales);
            last_name.Set(context, mobiledevice.last_name);
            display_name.Set(context, mobiledevice.display_name);
            apns_capable.Set(context, mobiledevice.apns_capable);
            cellular_technology.Set(context, mobiledevice.cellular_technology);
            battery_level.Set(context, mobiledevice.battery_level);
            registration_imsi.Set(context, mobiledevice.registration_imsi);
            // uuid_user is set here, after registration_imsi and out of declaration order; the
            // order among these calls has no effect, since each writes a separate output.
            uuid_user.Set(context, mobiledevice.uuid_user);
            ProductName.Set(context, mobiledevice.ProductName);
            iTunesStoreAccountHash.Set(context, mobiledevice.iTunesStoreAccountHash);
            wakeup_status.Set(context, mobiledevice.wakeup_status);
            IsDoNotDisturbInEffect.Set(context, mobiledevice.IsDoNotDisturbInEffect);
            BluetoothMAC.Set(context, mobiledevice.BluetoothMAC);
            PasscodeIsCompliant.Set(context, mobiledevice.PasscodeIsCompliant);
            iPhone_ICCID.Set(context, mobiledevice.iPhone_ICCID);
            mdm_tos_accepted.Set(context, mobiledevice.mdm_tos_accepted);
            Organization_Info.Set(context, mobiledevice.Organization_Info);
            processor_architecture.Set(context, mobiledevice.processor_architecture);
            BuildVersion.Set(context, mobiledevice.BuildVersion);
            user_id.Set(context, mobiledevice.user_id);
            LastCloudBackupDate.Set(context, mobiledevice.LastCloudBackupDate);
            SIM_MCC.Set(context, mobiledevice.SIM_MCC);
            Languages.Set(context, mobiledevice.Languages);
            PersonalHotspotEnabled.Set(context, mobiledevice.PersonalHotspotEnabled);

        }
    }
}
