namespace EvveriaRecorderLibrary.RecordingInformationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RecordingInformationService.IRecordingInformationService")]
    public interface IRecordingInformationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/SubmitCallDetails", ReplyAction="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsResponse")]
        CallDetailsResponse SubmitCallDetails(CallDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/SubmitCallDetails", ReplyAction="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsResponse")]
        System.Threading.Tasks.Task<CallDetailsResponse> SubmitCallDetailsAsync(CallDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsExtended", ReplyAction="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsExtendedResponse")]
        CallDetailsResponseExtended SubmitCallDetailsExtended(CallDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsExtended", ReplyAction="http://tempuri.org/IRecordingInformationService/SubmitCallDetailsExtendedResponse")]
        System.Threading.Tasks.Task<CallDetailsResponseExtended> SubmitCallDetailsExtendedAsync(CallDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/CallTransferComplete", ReplyAction="http://tempuri.org/IRecordingInformationService/CallTransferCompleteResponse")]
        bool CallTransferComplete(System.Guid CallID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/CallTransferComplete", ReplyAction="http://tempuri.org/IRecordingInformationService/CallTransferCompleteResponse")]
        System.Threading.Tasks.Task<bool> CallTransferCompleteAsync(System.Guid CallID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/IntermediaryNotification", ReplyAction="http://tempuri.org/IRecordingInformationService/IntermediaryNotificationResponse")]
        bool IntermediaryNotification(System.Guid CallID, string Address);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/IntermediaryNotification", ReplyAction="http://tempuri.org/IRecordingInformationService/IntermediaryNotificationResponse")]
        System.Threading.Tasks.Task<bool> IntermediaryNotificationAsync(System.Guid CallID, string Address);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/DummySubmitCallDetails", ReplyAction="http://tempuri.org/IRecordingInformationService/DummySubmitCallDetailsResponse")]
        CallDetailsResponse DummySubmitCallDetails(CallDetails details);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRecordingInformationService/DummySubmitCallDetails", ReplyAction="http://tempuri.org/IRecordingInformationService/DummySubmitCallDetailsResponse")]
        System.Threading.Tasks.Task<CallDetailsResponse> DummySubmitCallDetailsAsync(CallDetails details);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CallDetails", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class CallDetails : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Duration { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIncoming { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Extension { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalIdentifier { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CallType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerRef { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerRefSecond { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Language { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentFirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentLastName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SpecialCallType { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CallDetailsResponse", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class CallDetailsResponse : object {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CallID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PartialKey { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> CustomerID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> SiteID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoNotUpload { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CallDetailsResponseExtended", Namespace="http://schemas.datacontract.org/2004/07/EvveriaCloud.Models")]
    public partial class CallDetailsResponseExtended : object {
    }
}
