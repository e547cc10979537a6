/*
 * Client-side WCF contract types and a proxy for the core service. Credentials and DeviceType are
 * data contracts: the DataContract name and namespace, together with the DataMember properties,
 * decide how each type is read from and written to service messages. ExtensionData keeps members
 * the local type does not know, so they survive a round trip. Each property setter stores the new
 * value and raises PropertyChanged only when it differs. CoreServiceClient implements ICoreService
 * by forwarding every call, blocking or Task-based, to the channel that ClientBase builds from the
 * chosen constructor's endpoint and binding.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Valnonex.UEMConsole.Common.EmpirumCoreService
{
    /// <summary>
    /// The contract name and namespace must match what the service sends; otherwise the serializer
    /// treats the elements as unknown and leaves these members unset. DebuggerStepThrough makes the
    /// debugger step over these members.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Credentials", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
    [System.SerializableAttribute()]
    public class Credentials : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Excluded from field-based serialization. The data contract serializer fills and reads
        /// this storage through the ExtensionData property instead.
        /// </summary>
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// OptionalField lets field-based deserialization accept data that lacks this field. Every
        /// credential backing field below carries it, unlike the fields in DeviceType.
        /// </summary>
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallingProcessField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ComputerNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEncryptedPasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoggedInUserNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        /// <summary>
        /// Browsable(false) hides this from property grids. Incoming members with no matching
        /// property are stored here and written back out when the object is serialized again.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// A DataMember without IsRequired, so a message missing this element deserializes with the
        /// value left null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallingProcess
        {
            get
            {
                return this.CallingProcessField;
            }
            set
            {
                // Strings are compared by reference, so assigning an equal string held in a
                // different instance still counts as a change and raises the event.
                if ((object.ReferenceEquals(this.CallingProcessField, value) != true))
                {
                    this.CallingProcessField = value;
                    this.RaisePropertyChanged("CallingProcess");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerName
        {
            get
            {
                return this.ComputerNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ComputerNameField, value) != true))
                {
                    this.ComputerNameField = value;
                    this.RaisePropertyChanged("ComputerName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DomainField, value) != true))
                {
                    this.DomainField = value;
                    this.RaisePropertyChanged("Domain");
                }
            }
        }

        /// <summary>
        /// A bool compared with Equals, so assigning the current value again raises nothing. If the
        /// message omits the element, the value stays false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEncryptedPassword
        {
            get
            {
                return this.IsEncryptedPasswordField;
            }
            set
            {
                if ((this.IsEncryptedPasswordField.Equals(value) != true))
                {
                    this.IsEncryptedPasswordField = value;
                    this.RaisePropertyChanged("IsEncryptedPassword");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoggedInUserName
        {
            get
            {
                return this.LoggedInUserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LoggedInUserNameField, value) != true))
                {
                    this.LoggedInUserNameField = value;
                    this.RaisePropertyChanged("LoggedInUserName");
                }
            }
        }

        /// <summary>
        /// Stored and sent exactly as assigned; this type transforms nothing, and
        /// IsEncryptedPassword is only a separate flag carried alongside.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PasswordField, value) != true))
                {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Raised after the backing field is updated, so handlers that read the property see the
        /// new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot lead to invoking null.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Device type.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.PLF.EmpirumAPI.Co" +
        "ntractTypes")]
    [System.SerializableAttribute()]
    public class DeviceType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// These backing fields have no OptionalField attribute, and every DataMember below is
        /// IsRequired=true. A message that lacks any of DType, DeviceID, Name or Type therefore
        /// fails deserialization with a SerializationException instead of leaving a default.
        /// </summary>
        private string DTypeField;

        private int DeviceIDField;

        private string NameField;

        private int TypeField;

        /// <summary>
        /// Holds unknown incoming members for re-serialization, as in Credentials.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Required element: it must be present in the message, but the string setter still
        /// compares by reference like the Credentials strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DType
        {
            get
            {
                return this.DTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DTypeField, value) != true))
                {
                    this.DTypeField = value;
                    this.RaisePropertyChanged("DType");
                }
            }
        }

        /// <summary>
        /// The int setter compares by value, so only a different number raises PropertyChanged.
        /// Because the member is required, a value of 0 here came from the message rather than from
        /// a default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DeviceID
        {
            get
            {
                return this.DeviceIDField;
            }
            set
            {
                if ((this.DeviceIDField.Equals(value) != true))
                {
                    this.DeviceIDField = value;
                    this.RaisePropertyChanged("DeviceID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Type and DType are independent members, and the class keeps no consistency between them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same pattern as in Credentials; each class has its own event and helper because the two
        /// share no base type.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A proxy whose members all pass the request to ClientBase.Channel and return its result
    /// unchanged. It adds no retry, caching or error translation, so service faults and
    /// communication errors reach the caller as the channel raises them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CoreServiceClient : System.ServiceModel.ClientBase<Valnonex.UEMConsole.Common.EmpirumCoreService.ICoreService>, Valnonex.UEMConsole.Common.EmpirumCoreService.ICoreService
    {
        /// <summary>
        /// Uses the single endpoint configured for ICoreService in the application configuration;
        /// ClientBase throws when there is none or more than one.
        /// </summary>
        public CoreServiceClient()
        {
        }
        
        /// <summary>
        /// Selects a named endpoint element from configuration and takes both address and binding
        /// from it.
        /// </summary>
        public CoreServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        /// <summary>
        /// Keeps the configured binding but replaces the address, so one configuration entry can
        /// serve several servers.
        /// </summary>
        public CoreServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CoreServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Needs no configuration at all, because the binding and address are supplied in code.
        /// </summary>
        public CoreServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }
        
        /// <summary>
        /// The blocking form waits for the reply. The Async twin returns a Task that completes with
        /// the same response type, and a fault surfaces when that Task is awaited.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientsResponse GetClients(Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientsRequest Request)
        {
            return base.Channel.GetClients(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientsResponse> GetClientsAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientsRequest Request)
        {
            return base.Channel.GetClientsAsync(Request);
        }
        
        /// <summary>
        /// The operations in this proxy are paired in the same way: each blocking method and its
        /// Async twin reach the same service operation and share request and response types.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientIDResponse GetClientID(Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientIDRequest Request)
        {
            return base.Channel.GetClientID(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientIDResponse> GetClientIDAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetClientIDRequest Request)
        {
            return base.Channel.GetClientIDAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.DeviceTypeResponse GetDeviceTypes(Valnonex.UEMConsole.Common.EmpirumCoreService.DeviceTypeRequest Request)
        {
            return base.Channel.GetDeviceTypes(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.DeviceTypeResponse> GetDeviceTypesAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.DeviceTypeRequest Request)
        {
            return base.Channel.GetDeviceTypesAsync(Request);
        }
        
        /// <summary>
        /// Install, uninstall and reinstall each have their own request and response types, so the
        /// ThrowPandoraExceptionIfNeed overloads do not apply to their results.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.ClientInstallResponse InstallSoftwareForClient(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientInstallRequest Request)
        {
            return base.Channel.InstallSoftwareForClient(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.ClientInstallResponse> InstallSoftwareForClientAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientInstallRequest Request)
        {
            return base.Channel.InstallSoftwareForClientAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.ClientUninstallResponse UninstallSoftwareForClient(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientUninstallRequest Request)
        {
            return base.Channel.UninstallSoftwareForClient(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.ClientUninstallResponse> UninstallSoftwareForClientAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientUninstallRequest Request)
        {
            return base.Channel.UninstallSoftwareForClientAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.ClientReinstallResponse ReinstallClient(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientReinstallRequest Request)
        {
            return base.Channel.ReinstallClient(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.ClientReinstallResponse> ReinstallClientAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.ClientReinstallRequest Request)
        {
            return base.Channel.ReinstallClientAsync(Request);
        }
        
        /// <summary>
        /// Returns the token as a plain string rather than a response object, so there is no
        /// FailedObjects list to inspect.
        /// </summary>
        public string GetClientToken(Valnonex.UEMConsole.Common.EmpirumCoreService.TokenRequest Request)
        {
            return base.Channel.GetClientToken(Request);
        }
        
        public System.Threading.Tasks.Task<string> GetClientTokenAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.TokenRequest Request)
        {
            return base.Channel.GetClientTokenAsync(Request);
        }
        
        /// <summary>
        /// The task-status and task-deletion calls use dedicated request and response types rather
        /// than the shared core ones.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetTaskStatusResponse GetTaskStatus(Valnonex.UEMConsole.Common.EmpirumCoreService.GetTaskStatusRequest Request)
        {
            return base.Channel.GetTaskStatus(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetTaskStatusResponse> GetTaskStatusAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetTaskStatusRequest Request)
        {
            return base.Channel.GetTaskStatusAsync(Request);
        }

        public Valnonex.UEMConsole.Common.EmpirumCoreService.DeleteTaskResponse DeleteTask(Valnonex.UEMConsole.Common.EmpirumCoreService.DeleteTaskRequest Request)
        {
            return base.Channel.DeleteTask(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.DeleteTaskResponse> DeleteTaskAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.DeleteTaskRequest Request)
        {
            return base.Channel.DeleteTaskAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetVariableValueResponse GetVariableValue(Valnonex.UEMConsole.Common.EmpirumCoreService.GetVariableValueRequest Request)
        {
            return base.Channel.GetVariableValue(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetVariableValueResponse> GetVariableValueAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetVariableValueRequest Request)
        {
            return base.Channel.GetVariableValueAsync(Request);
        }
        
        /// <summary>
        /// Returns CoreResponse; a caller that wants failed objects as an exception must call
        /// ThrowPandoraExceptionIfNeed on the result.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse CreateObject(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.CreateObject(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> CreateObjectAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.CreateObjectAsync(Request);
        }
        
        /// <summary>
        /// Shares CoreRequest and CoreResponse with CreateObject, so the same failure check applies
        /// to its result.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse ActivateObject(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.ActivateObject(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> ActivateObjectAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.ActivateObjectAsync(Request);
        }
        
        /// <summary>
        /// Takes and returns the filter types rather than CoreRequest and CoreResponse, so its
        /// result goes through the CoreFilterResponse overload of ThrowPandoraExceptionIfNeed.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterResponse DeleteObject(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterRequest Request)
        {
            return base.Channel.DeleteObject(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterResponse> DeleteObjectAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterRequest Request)
        {
            return base.Channel.DeleteObjectAsync(Request);
        }

        /// <summary>
        /// Also a CoreRequest to CoreResponse call, checked for failures in the same way as
        /// CreateObject.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse UpdateObject(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.UpdateObject(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> UpdateObjectAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreRequest Request)
        {
            return base.Channel.UpdateObjectAsync(Request);
        }
        
        /// <summary>
        /// Uses CoreAssignmentRequest but returns the shared CoreResponse, so the CoreResponse
        /// failure check applies.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse AssignObjectsToTarget(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentRequest Request)
        {
            return base.Channel.AssignObjectsToTarget(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> AssignObjectsToTargetAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentRequest Request)
        {
            return base.Channel.AssignObjectsToTargetAsync(Request);
        }
        
        /// <summary>
        /// Mirrors AssignObjectsToTarget with the same request and response types.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse UnassignObjectsFromTarget(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentRequest Request)
        {
            return base.Channel.UnassignObjectsFromTarget(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> UnassignObjectsFromTargetAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentRequest Request)
        {
            return base.Channel.UnassignObjectsFromTargetAsync(Request);
        }
        
        /// <summary>
        /// Returns CoreVariableResponse, which neither ThrowPandoraExceptionIfNeed overload
        /// accepts.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreVariableResponse SetVariable(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreVariableRequest Request)
        {
            return base.Channel.SetVariable(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreVariableResponse> SetVariableAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreVariableRequest Request)
        {
            return base.Channel.SetVariableAsync(Request);
        }
        
        /// <summary>
        /// Returns its own status response type, which neither ThrowPandoraExceptionIfNeed overload
        /// accepts.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentStatusResponse GetAssignmentStatus(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentStatusRequest Request)
        {
            return base.Channel.GetAssignmentStatus(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentStatusResponse> GetAssignmentStatusAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreAssignmentStatusRequest Request)
        {
            return base.Channel.GetAssignmentStatusAsync(Request);
        }
        
        /// <summary>
        /// Shares CoreFilterRequest and CoreFilterResponse with DeleteObject, so the filter
        /// overload of the failure check applies.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterResponse GetObject(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterRequest Request)
        {
            return base.Channel.GetObject(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterResponse> GetObjectAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.CoreFilterRequest Request)
        {
            return base.Channel.GetObjectAsync(Request);
        }

        /// <summary>
        /// Takes ActionCoreRequest but still returns the shared CoreResponse.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse PerformAction(ActionCoreRequest Request)
        {
            return base.Channel.PerformAction(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.CoreResponse> PerformActionAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.ActionCoreRequest Request)
        {
            return base.Channel.PerformActionAsync(Request);
        }
        
        /// <summary>
        /// Setting and reading distribution options use separate request and response types for
        /// each direction.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.DistributionOptionResponse SetDistributionOptions(Valnonex.UEMConsole.Common.EmpirumCoreService.DistributionOptionRequest Request)
        {
            return base.Channel.SetDistributionOptions(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.DistributionOptionResponse> SetDistributionOptionsAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.DistributionOptionRequest Request)
        {
            return base.Channel.SetDistributionOptionsAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetDistributionOptionResponse GetDistributionOptions(Valnonex.UEMConsole.Common.EmpirumCoreService.GetDistributionOptionRequest request)
        {
            return base.Channel.GetDistributionOptions(request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetDistributionOptionResponse> GetDistributionOptionsAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetDistributionOptionRequest request)
        {
            return base.Channel.GetDistributionOptionsAsync(request);
        }
        
        /// <summary>
        /// Forwards unchanged, like every other member; any interpretation of the response is left
        /// to the caller.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.AssignEmpirumServerResponse AssignEmpirumServer(Valnonex.UEMConsole.Common.EmpirumCoreService.AssignEmpirumServerRequest Request)
        {
            return base.Channel.AssignEmpirumServer(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.AssignEmpirumServerResponse> AssignEmpirumServerAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.AssignEmpirumServerRequest Request)
        {
            return base.Channel.AssignEmpirumServerAsync(Request);
        }
        
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetEmpirumObjectMetadataResponse GetEmpirumObjectMetadata(Valnonex.UEMConsole.Common.EmpirumCoreService.GetEmpirumObjectMetadataRequest Request)
        {
            return base.Channel.GetEmpirumObjectMetadata(Request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetEmpirumObjectMetadataResponse> GetEmpirumObjectMetadataAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetEmpirumObjectMetadataRequest Request)
        {
            return base.Channel.GetEmpirumObjectMetadataAsync(Request);
        }
        
        /// <summary>
        /// Returns a plain string with no response wrapper, like GetClientToken.
        /// </summary>
        public string GetEmpirumApiVersion(Valnonex.UEMConsole.Common.EmpirumCoreService.EmpirumApiVersionRequest request)
        {
            return base.Channel.GetEmpirumApiVersion(request);
        }
        
        public System.Threading.Tasks.Task<string> GetEmpirumApiVersionAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.EmpirumApiVersionRequest request)
        {
            return base.Channel.GetEmpirumApiVersionAsync(request);
        }
        
        /// <summary>
        /// The last operation pair; like the others, it forwards to the channel without adding
        /// error handling.
        /// </summary>
        public Valnonex.UEMConsole.Common.EmpirumCoreService.GetBootConfigurationsResponse GetBootConfigurations(Valnonex.UEMConsole.Common.EmpirumCoreService.GetBootConfigurationsRequest request)
        {
            return base.Channel.GetBootConfigurations(request);
        }
        
        public System.Threading.Tasks.Task<Valnonex.UEMConsole.Common.EmpirumCoreService.GetBootConfigurationsResponse> GetBootConfigurationsAsync(Valnonex.UEMConsole.Common.EmpirumCoreService.GetBootConfigurationsRequest request)
        {
            return base.Channel.GetBootConfigurationsAsync(request);
        }
    }
 

}
