namespace Valnonex.UEMConsole.Common.EmpirumCoreService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VarObjecttype", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.PLF.EmpirumAPI.Con" +
        "tractTypes")]
    public enum VarObjecttype : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Computer = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OS = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sync = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Device = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Handheld = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Filter = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetVariableAction", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.PLF.EmpirumAPI.Con" +
        "tractTypes")]
    public enum SetVariableAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reset = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Empty = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskStatus", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.PLF.EmpirumAPI.Con" +
        "tractTypes")]
    public enum TaskStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DistributionCommand", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.PLF.EmpirumAPI.Con" +
        "tractTypes")]
    public enum DistributionCommand : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Install = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlwaysForce = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uninstall = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserCanRevoke = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnforceMachinePart = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnforceClientPart = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hide = 2048,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cache = 8192,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IgnoreMtf = 16384,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseStatusCode", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
    public enum ResponseStatusCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthError = 1000,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataValidationError = 2000,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProcessingError = 3000,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://valnonex.com", ConfigurationName="EmpirumCoreService.ICoreService")]
    public interface ICoreService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClients", ReplyAction="http://valnonex.com/ICoreService/GetClientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetClientsServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetClientsResponse GetClients(GetClientsRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClients", ReplyAction="http://valnonex.com/ICoreService/GetClientsResponse")]
        System.Threading.Tasks.Task<GetClientsResponse> GetClientsAsync(GetClientsRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClientID", ReplyAction="http://valnonex.com/ICoreService/GetClientIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetClientIDServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetClientIDResponse GetClientID(GetClientIDRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClientID", ReplyAction="http://valnonex.com/ICoreService/GetClientIDResponse")]
        System.Threading.Tasks.Task<GetClientIDResponse> GetClientIDAsync(GetClientIDRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetDeviceTypes", ReplyAction="http://valnonex.com/ICoreService/GetDeviceTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetDeviceTypesServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        DeviceTypeResponse GetDeviceTypes(DeviceTypeRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetDeviceTypes", ReplyAction="http://valnonex.com/ICoreService/GetDeviceTypesResponse")]
        System.Threading.Tasks.Task<DeviceTypeResponse> GetDeviceTypesAsync(DeviceTypeRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/InstallSoftwareForClient", ReplyAction="http://valnonex.com/ICoreService/InstallSoftwareForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/InstallSoftwareForClientServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        ClientInstallResponse InstallSoftwareForClient(ClientInstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/InstallSoftwareForClient", ReplyAction="http://valnonex.com/ICoreService/InstallSoftwareForClientResponse")]
        System.Threading.Tasks.Task<ClientInstallResponse> InstallSoftwareForClientAsync(ClientInstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UninstallSoftwareForClient", ReplyAction="http://valnonex.com/ICoreService/UninstallSoftwareForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/UninstallSoftwareForClientServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        ClientUninstallResponse UninstallSoftwareForClient(ClientUninstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UninstallSoftwareForClient", ReplyAction="http://valnonex.com/ICoreService/UninstallSoftwareForClientResponse")]
        System.Threading.Tasks.Task<ClientUninstallResponse> UninstallSoftwareForClientAsync(ClientUninstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/ReinstallClient", ReplyAction="http://valnonex.com/ICoreService/ReinstallClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/ReinstallClientServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        ClientReinstallResponse ReinstallClient(ClientReinstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/ReinstallClient", ReplyAction="http://valnonex.com/ICoreService/ReinstallClientResponse")]
        System.Threading.Tasks.Task<ClientReinstallResponse> ReinstallClientAsync(ClientReinstallRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClientToken", ReplyAction="http://valnonex.com/ICoreService/GetClientTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetClientTokenServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        string GetClientToken(TokenRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetClientToken", ReplyAction="http://valnonex.com/ICoreService/GetClientTokenResponse")]
        System.Threading.Tasks.Task<string> GetClientTokenAsync(TokenRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetTaskStatus", ReplyAction="http://valnonex.com/ICoreService/GetTaskStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetTaskStatusServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetTaskStatusResponse GetTaskStatus(GetTaskStatusRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetTaskStatus", ReplyAction="http://valnonex.com/ICoreService/GetTaskStatusResponse")]
        System.Threading.Tasks.Task<GetTaskStatusResponse> GetTaskStatusAsync(GetTaskStatusRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/DeleteTask", ReplyAction="http://valnonex.com/ICoreService/DeleteTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/DeleteTaskServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        DeleteTaskResponse DeleteTask(DeleteTaskRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/DeleteTask", ReplyAction="http://valnonex.com/ICoreService/DeleteTaskResponse")]
        System.Threading.Tasks.Task<DeleteTaskResponse> DeleteTaskAsync(DeleteTaskRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetVariableValue", ReplyAction="http://valnonex.com/ICoreService/GetVariableValueResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetVariableValueServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetVariableValueResponse GetVariableValue(GetVariableValueRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetVariableValue", ReplyAction="http://valnonex.com/ICoreService/GetVariableValueResponse")]
        System.Threading.Tasks.Task<GetVariableValueResponse> GetVariableValueAsync(GetVariableValueRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/CreateObject", ReplyAction="http://valnonex.com/ICoreService/CreateObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/CreateObjectServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse CreateObject(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/CreateObject", ReplyAction="http://valnonex.com/ICoreService/CreateObjectResponse")]
        System.Threading.Tasks.Task<CoreResponse> CreateObjectAsync(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/ActivateObject", ReplyAction="http://valnonex.com/ICoreService/ActivateObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/ActivateObjectServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse ActivateObject(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/ActivateObject", ReplyAction="http://valnonex.com/ICoreService/ActivateObjectResponse")]
        System.Threading.Tasks.Task<CoreResponse> ActivateObjectAsync(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/DeleteObject", ReplyAction="http://valnonex.com/ICoreService/DeleteObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/DeleteObjectServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreFilterResponse DeleteObject(CoreFilterRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/DeleteObject", ReplyAction="http://valnonex.com/ICoreService/DeleteObjectResponse")]
        System.Threading.Tasks.Task<CoreFilterResponse> DeleteObjectAsync(CoreFilterRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UpdateObject", ReplyAction="http://valnonex.com/ICoreService/UpdateObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/UpdateObjectServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse UpdateObject(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UpdateObject", ReplyAction="http://valnonex.com/ICoreService/UpdateObjectResponse")]
        System.Threading.Tasks.Task<CoreResponse> UpdateObjectAsync(CoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/AssignObjectsToTarget", ReplyAction="http://valnonex.com/ICoreService/AssignObjectsToTargetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/AssignObjectsToTargetServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse AssignObjectsToTarget(CoreAssignmentRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/AssignObjectsToTarget", ReplyAction="http://valnonex.com/ICoreService/AssignObjectsToTargetResponse")]
        System.Threading.Tasks.Task<CoreResponse> AssignObjectsToTargetAsync(CoreAssignmentRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UnassignObjectsFromTarget", ReplyAction="http://valnonex.com/ICoreService/UnassignObjectsFromTargetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/UnassignObjectsFromTargetServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse UnassignObjectsFromTarget(CoreAssignmentRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/UnassignObjectsFromTarget", ReplyAction="http://valnonex.com/ICoreService/UnassignObjectsFromTargetResponse")]
        System.Threading.Tasks.Task<CoreResponse> UnassignObjectsFromTargetAsync(CoreAssignmentRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/SetVariable", ReplyAction="http://valnonex.com/ICoreService/SetVariableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/SetVariableServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreVariableResponse SetVariable(CoreVariableRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/SetVariable", ReplyAction="http://valnonex.com/ICoreService/SetVariableResponse")]
        System.Threading.Tasks.Task<CoreVariableResponse> SetVariableAsync(CoreVariableRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetAssignmentStatus", ReplyAction="http://valnonex.com/ICoreService/GetAssignmentStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetAssignmentStatusServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreAssignmentStatusResponse GetAssignmentStatus(CoreAssignmentStatusRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetAssignmentStatus", ReplyAction="http://valnonex.com/ICoreService/GetAssignmentStatusResponse")]
        System.Threading.Tasks.Task<CoreAssignmentStatusResponse> GetAssignmentStatusAsync(CoreAssignmentStatusRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetObject", ReplyAction="http://valnonex.com/ICoreService/GetObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetObjectServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreFilterResponse GetObject(CoreFilterRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetObject", ReplyAction="http://valnonex.com/ICoreService/GetObjectResponse")]
        System.Threading.Tasks.Task<CoreFilterResponse> GetObjectAsync(CoreFilterRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/PerformAction", ReplyAction="http://valnonex.com/ICoreService/PerformActionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/PerformActionServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        CoreResponse PerformAction(ActionCoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/PerformAction", ReplyAction="http://valnonex.com/ICoreService/PerformActionResponse")]
        System.Threading.Tasks.Task<CoreResponse> PerformActionAsync(ActionCoreRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/SetDistributionOptions", ReplyAction="http://valnonex.com/ICoreService/SetDistributionOptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/SetDistributionOptionsServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        DistributionOptionResponse SetDistributionOptions(DistributionOptionRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/SetDistributionOptions", ReplyAction="http://valnonex.com/ICoreService/SetDistributionOptionsResponse")]
        System.Threading.Tasks.Task<DistributionOptionResponse> SetDistributionOptionsAsync(DistributionOptionRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetDistributionOptions", ReplyAction="http://valnonex.com/ICoreService/GetDistributionOptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetDistributionOptionsServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetDistributionOptionResponse GetDistributionOptions(GetDistributionOptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetDistributionOptions", ReplyAction="http://valnonex.com/ICoreService/GetDistributionOptionsResponse")]
        System.Threading.Tasks.Task<GetDistributionOptionResponse> GetDistributionOptionsAsync(GetDistributionOptionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/AssignEmpirumServer", ReplyAction="http://valnonex.com/ICoreService/AssignEmpirumServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/AssignEmpirumServerServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        AssignEmpirumServerResponse AssignEmpirumServer(AssignEmpirumServerRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/AssignEmpirumServer", ReplyAction="http://valnonex.com/ICoreService/AssignEmpirumServerResponse")]
        System.Threading.Tasks.Task<AssignEmpirumServerResponse> AssignEmpirumServerAsync(AssignEmpirumServerRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetEmpirumObjectMetadata", ReplyAction="http://valnonex.com/ICoreService/GetEmpirumObjectMetadataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetEmpirumObjectMetadataServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetEmpirumObjectMetadataResponse GetEmpirumObjectMetadata(GetEmpirumObjectMetadataRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetEmpirumObjectMetadata", ReplyAction="http://valnonex.com/ICoreService/GetEmpirumObjectMetadataResponse")]
        System.Threading.Tasks.Task<GetEmpirumObjectMetadataResponse> GetEmpirumObjectMetadataAsync(GetEmpirumObjectMetadataRequest Request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetEmpirumApiVersion", ReplyAction="http://valnonex.com/ICoreService/GetEmpirumApiVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetEmpirumApiVersionServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        string GetEmpirumApiVersion(EmpirumApiVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetEmpirumApiVersion", ReplyAction="http://valnonex.com/ICoreService/GetEmpirumApiVersionResponse")]
        System.Threading.Tasks.Task<string> GetEmpirumApiVersionAsync(EmpirumApiVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetBootConfigurations", ReplyAction="http://valnonex.com/ICoreService/GetBootConfigurationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFault), Action="http://valnonex.com/ICoreService/GetBootConfigurationsServiceFaultFault", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/Valnonex.Empirum.Common.Wcf")]
        GetBootConfigurationsResponse GetBootConfigurations(GetBootConfigurationsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://valnonex.com/ICoreService/GetBootConfigurations", ReplyAction="http://valnonex.com/ICoreService/GetBootConfigurationsResponse")]
        System.Threading.Tasks.Task<GetBootConfigurationsResponse> GetBootConfigurationsAsync(GetBootConfigurationsRequest request);
    }
}
