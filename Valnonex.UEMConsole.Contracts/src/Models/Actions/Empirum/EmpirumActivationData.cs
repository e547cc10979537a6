/*
 * Bundles what an Empirum activate or deactivate call needs. The base class fixes the action at
 * construction and holds flags and scope. Subclasses add a device or group target and expose that
 * target's Empirum IDs as strings, computed on each read from the attached domain objects.
 */
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.SDK.Contracts;

namespace Valnonex.UEMConsole.Contracts.Models.Actions.Empirum
{
    public class EmpirumActivationData
    {
        public EmpirumActivationData(EmpirumActionType action, ActivationScope scope, EmpirumActivationFlags flags)
        {
            Action = action;
            Flags = flags;
            Scope = scope;
        }

        /// <summary>
        /// Leaves Flags and Scope at their default values; they can be assigned later through their
        /// public setters.
        /// </summary>
        public EmpirumActivationData(EmpirumActionType action)
        {
            Action = action;
        }

        /// <summary>
        /// The private setter means the action is chosen only in a constructor.
        /// </summary>
        public EmpirumActionType Action { get; private set; } 
        public EmpirumActivationFlags Flags { get; set; }
        public ActivationScope Scope { get; set; }
    }

    public class EmpirumActivationDeviceData : EmpirumActivationData
    {
        public EmpirumActivationDeviceData(EmpirumActionType action, Domain.Models.UEMDeviceDomain device, string groupId, ActivationScope scope, EmpirumActivationFlags flags) : base(action, scope, flags)
        {
            Device = device;
            _groupId = groupId;
        }

        /// <summary>
        /// Set only by the constructor and read only as the GroupId fallback.
        /// </summary>
        private readonly string _groupId;

        public Domain.Models.UEMDeviceDomain Device { get; set; }
        
        /// <summary>
        /// Null when Device is null; otherwise the string form of the device's EmpirumClientId.
        /// </summary>
        public string ObjectId => Device?.EmpirumClientId.ToString();

        public Domain.Models.UEMAssignmentGroupDomain Group { get; set; }
        
        /// <summary>
        /// The constructor does not set Group, so a new instance returns the groupId it was given.
        /// Once Group is assigned, its EmpirumId takes over; _groupId is used only while Group is
        /// null.
        /// </summary>
        public string GroupId => Group?.EmpirumId.ToString() ?? _groupId;

        public string Wol { get; set; }

    }

    public class EmpirumActivationGroupData : EmpirumActivationData
    {
        public EmpirumActivationGroupData(EmpirumActionType action, Domain.Models.UEMAssignmentGroupDomain group, ActivationScope scope, EmpirumActivationFlags flags) : base(action, scope, flags)
        {
            Group = group;
        }
        
        public Domain.Models.UEMAssignmentGroupDomain Group { get; set; }
        
        /// <summary>
        /// No fallback here: the result is null whenever Group is null.
        /// </summary>
        public string GroupId => Group?.EmpirumId.ToString();
        public string Wol { get; set; }
    }
}
