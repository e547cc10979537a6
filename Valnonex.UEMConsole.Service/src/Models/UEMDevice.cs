/*
 * Service-side device model that stores raw OS strings and integer codes and exposes translated
 * text for them. OSPlatform and OSVersion keep the value they were given and run it through
 * TranslateOSPlatform or TranslateOSVersion on every read. Each int? code (ManagementType, Type,
 * Status, Ownership) has a paired string property. On get, that property casts the code to its
 * nullable enum and calls Translate; on set, it parses the text with TranslationToEnum and
 * overwrites the code. So the code and its string always come from one stored value.
 */
using Valnonex.Services.Description.Contracts;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Service.Models.Enums;
using Valnonex.UEMConsole.Service.Models.RolloutProgress;
using System;

namespace Valnonex.UEMConsole.Service.Models
{
    public class UEMDevice
    {
        public Guid Id { get; set; }

        [Identifier]
        public Guid ObjectId { get; set; }

        public string Name { get; set; }

        private string _osPlatform;
        public string OSPlatform
        {
            // Only the raw value is stored, so reading back after a write gives the translation of
            // what was written, not the written text itself.
            get { return _osPlatform.TranslateOSPlatform(); }
            set { _osPlatform = value; }
        }

        private string _osVersion;
        public string OSVersion
        {
            get { return _osVersion.TranslateOSVersion(); }
            set { _osVersion = value; }
        }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string Location { get; set; }

        public DateTime LastSeen { get; set; }

        public string InventoryNumber { get; set; }

        public string Domain { get; set; }

        [Service("SPSUserClassBase")]
        public Guid? PrincipalUser { get; set; }

        public string PrincipalUserName { get; set; }

        [Service("SPSCommonClassBase")]
        public Guid? OrganizationalUnit { get; set; }

        public string OrganizationalUnitName { get; set; }

        [Service("SPSComputerPickupManagementType")]
        public int? ManagementType { get; set; }

        public String ManagementTypeString
        {
            get
            {
                // A null ManagementType becomes a null enum value, and Translate receives it as
                // such; the same cast pattern is used for Type, Status and Ownership.
                return ((UEMDeviceManagementType?)ManagementType).Translate<UEMDeviceManagementType>();
            }
            set
            {
                // Writing the string replaces the stored integer code, so ManagementType changes
                // as well; the other three string setters work the same way.
                ManagementType = (int)value.TranslationToEnum<UEMDeviceManagementType>().Value;
            }
        }

        [Service("SPSAssetPickupType")]
        public int? Type { get; set; }

        public String TypeString
        {
            get
            {
                return ((UEMDeviceType?)Type).Translate<UEMDeviceType>();
            }
            set
            {
                Type = (int)value.TranslationToEnum<UEMDeviceType>().Value;
            }
        }

        [Service("SPSCommonPickupObjectStatus")]
        public int? Status { get; set; }

        public String StatusString
        {
            get
            {
                return ((UEMDeviceStatus?)Status).Translate<UEMDeviceStatus>();
            }
            set
            {
                Status = (int)value.TranslationToEnum<UEMDeviceStatus>().Value;
            }
        }

        public int? Ownership { get; set; }

        public String OwnershipString
        {
            get
            {
                return ((UEMDeviceOwnership?)Ownership).Translate<UEMDeviceOwnership>();
            }
            set
            {
                Ownership = (int)value.TranslationToEnum<UEMDeviceOwnership>().Value;
            }
        }

        public UEMBaseRolloutProgressValues RolloutProgressValues { get; set; }

        public string ConfigurationItemTypeName { get; set; }

    }
}
