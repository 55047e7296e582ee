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
}
