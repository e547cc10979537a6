/*
 * Extends ActionMetadataBase with what an action on a device carries: an ID, the target management
 * system, device details, extra parameters, and a StartAction delegate mapping an object to a
 * string.
 */
using System;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Domain.Models.Enums;

namespace Valnonex.UEMConsole.Contracts.Models.Actions
{
    public class ActionMetadataDevice : ActionMetadataBase
    {
        public string Id { get; set; }
        public UEMManagementSystemTypeDomain TargetSource { get; set; }
        public UEMDeviceDomain DeviceDetails { get; set; }
        public string AdditionalParams { get; set; }
        public Func<object, string> StartAction { get; set; }
    }
}
