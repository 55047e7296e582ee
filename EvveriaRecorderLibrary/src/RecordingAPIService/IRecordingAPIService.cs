namespace EvveriaRecorderLibrary.RecordingAPIService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RecordingAPIService.IRecordingAPIService")]
    public interface IRecordingAPIService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingAPIService/CheckValidCustomerSitePair", ReplyAction="http://tempuri.org/IRecordingAPIService/CheckValidCustomerSitePairResponse")]
        bool CheckValidCustomerSitePair(System.Guid CustomerID, System.Guid SiteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingAPIService/CheckValidCustomerSitePair", ReplyAction="http://tempuri.org/IRecordingAPIService/CheckValidCustomerSitePairResponse")]
        System.Threading.Tasks.Task<bool> CheckValidCustomerSitePairAsync(System.Guid CustomerID, System.Guid SiteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingAPIService/WhatsMyIP", ReplyAction="http://tempuri.org/IRecordingAPIService/WhatsMyIPResponse")]
        string WhatsMyIP();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingAPIService/WhatsMyIP", ReplyAction="http://tempuri.org/IRecordingAPIService/WhatsMyIPResponse")]
        System.Threading.Tasks.Task<string> WhatsMyIPAsync();
    }
}
