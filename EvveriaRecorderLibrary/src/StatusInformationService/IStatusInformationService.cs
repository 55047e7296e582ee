namespace EvveriaRecorderLibrary.StatusInformationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="StatusInformationService.IStatusInformationService")]
    public interface IStatusInformationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatRegular", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatRegularResponse")]
        HeartbeatResponseRegular HeartbeatRegular(HeartbeatInfoRegular heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatRegular", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatRegularResponse")]
        System.Threading.Tasks.Task<HeartbeatResponseRegular> HeartbeatRegularAsync(HeartbeatInfoRegular heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatS4B", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatS4BResponse")]
        HeartbeatResponseS4B HeartbeatS4B(HeartbeatInfoS4B heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatS4B", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatS4BResponse")]
        System.Threading.Tasks.Task<HeartbeatResponseS4B> HeartbeatS4BAsync(HeartbeatInfoS4B heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatClient", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatClientResponse")]
        HeartbeatClientResponse HeartbeatClient(HeartbeatClientInfo heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/HeartbeatClient", ReplyAction="http://tempuri.org/IStatusInformationService/HeartbeatClientResponse")]
        System.Threading.Tasks.Task<HeartbeatClientResponse> HeartbeatClientAsync(HeartbeatClientInfo heartbeatInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/Diagnostics", ReplyAction="http://tempuri.org/IStatusInformationService/DiagnosticsResponse")]
        DiagnosticResponse Diagnostics(DiagnosticInfo diagnosticInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStatusInformationService/Diagnostics", ReplyAction="http://tempuri.org/IStatusInformationService/DiagnosticsResponse")]
        System.Threading.Tasks.Task<DiagnosticResponse> DiagnosticsAsync(DiagnosticInfo diagnosticInfo);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatInfoRegular", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatInfoRegular : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatResponseRegular", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatResponseRegular : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatInfoS4B", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatInfoS4B : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatResponseS4B", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatResponseS4B : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatClientInfo", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatClientInfo : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartbeatClientResponse", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class HeartbeatClientResponse : object {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DiagnosticInfo", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class DiagnosticInfo : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiagnosticString { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsUsername { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DiagnosticResponse", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class DiagnosticResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success { get; set; }
    }
}
