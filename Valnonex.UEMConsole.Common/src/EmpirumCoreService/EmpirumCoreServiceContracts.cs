// Data contracts of the Empirum core service that the generated client (EmpirumCoreService.cs,
// IEmpirumCoreService.cs) names; members only where the project's code reads them.
using System.Runtime.Serialization;

namespace Valnonex.UEMConsole.Common.EmpirumCoreService
{
    /// <summary>
    /// Shares its XML namespace with ServiceFault, unlike the other contracts here. Members are
    /// matched by name and namespace, so the string must stay as the service sends it or the values
    /// are not read.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
    public class FailedObject
    {
        /// <summary>
        /// With no Name given, the property name becomes the element name, so renaming a data
        /// member changes the wire format.
        /// </summary>
        [DataMember] public string ErrorMessage { get; set; }
    }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreObject
    {
        /// <summary>
        /// IDs travel as plain strings, and nothing here checks their format.
        /// </summary>
        [DataMember] public string ID { get; set; }
        /// <summary>
        /// ObjectType is free text here; unlike GetVariableValueRequest.ObjectType, no enum
        /// restricts it.
        /// </summary>
        [DataMember] public string ObjectType { get; set; }
    }

    /// <summary>
    /// Declares no data members, so the DataContractSerializer writes an empty element for it and
    /// drops every member it receives. Each other memberless contract in this file behaves the same
    /// way.
    /// </summary>
    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreObjectFilter { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DistributionOption { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreResponse
    {
        /// <summary>
        /// The empty array exists only on instances built with new. The DataContractSerializer runs
        /// no constructors or initializers, so a reply that omits this element leaves it null.
        /// </summary>
        [DataMember] public FailedObject[] FailedObjects { get; set; } = new FailedObject[0];
    }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreFilterResponse
    {
        /// <summary>
        /// Follows the same initializer rule as CoreResponse.FailedObjects: it is empty when
        /// created locally and null when deserialized from a reply that omits it.
        /// </summary>
        [DataMember] public FailedObject[] FailedObjects { get; set; } = new FailedObject[0];
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
    public class ServiceFault { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreFilterRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreAssignmentRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class TokenRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetVariableValueResponse
    {
        /// <summary>
        /// Null when the reply omits the element, and an empty string only when the element is
        /// present but empty.
        /// </summary>
        [DataMember] public string Value { get; set; }
    }

    /// <summary>
    /// Identifies the object by its string ID plus a VarObjecttype, and the variable by its name.
    /// </summary>
    [DataContract(Namespace = "http://valnonex.com")]
    public class GetVariableValueRequest
    {
        [DataMember] public string ObjectID { get; set; }
        [DataMember] public VarObjecttype ObjectType { get; set; }
        [DataMember] public string VariableName { get; set; }
    }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetTaskStatusResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetTaskStatusRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetEmpirumObjectMetadataResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetEmpirumObjectMetadataRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetDistributionOptionResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetDistributionOptionRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetClientsResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetClientsRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetClientIDResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetClientIDRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetBootConfigurationsResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class GetBootConfigurationsRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class EmpirumApiVersionRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DistributionOptionResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DistributionOptionRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DeviceTypeResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DeviceTypeRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DeleteTaskResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class DeleteTaskRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreVariableResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreVariableRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreAssignmentStatusResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class CoreAssignmentStatusRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientUninstallResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientUninstallRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientReinstallResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientReinstallRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientInstallResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ClientInstallRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class AssignEmpirumServerResponse { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class AssignEmpirumServerRequest { }

    [DataContract(Namespace = "http://valnonex.com")]
    public class ActionCoreRequest
    {
        [DataMember] public string Action { get; set; }
        /// <summary>
        /// Each object carries only ID and ObjectType, so the action addresses every object through
        /// those two strings.
        /// </summary>
        [DataMember] public CoreObject[] Objects { get; set; }
        /// <summary>
        /// The DataContractSerializer writes a dictionary as a sequence of key/value entries. Keys
        /// are unique, so one property name carries one value, and a null dictionary is sent as a
        /// nil element.
        /// </summary>
        [DataMember] public System.Collections.Generic.Dictionary<string, string> Properties { get; set; }
    }
}
