// CTT Expresso "ShipmentProvider" service reference: the client and the data contracts that
// ICTTShipmentProviderWS (Reference.ShipmentProvider.cs) and CTTController use. The caller gives the address.
namespace CytaRa.CttexpressServiceReference {
    
    
    public partial class CTTShipmentProviderWSClient : System.ServiceModel.ClientBase<CytaRa.CttexpressServiceReference.ICTTShipmentProviderWS>, CytaRa.CttexpressServiceReference.ICTTShipmentProviderWS {
        
        /// <summary>
        /// This constructor takes the binding and the address directly, so no endpoint
        /// configuration is read. As with any ClientBase, the client should be closed after use, or
        /// aborted once it is faulted.
        /// </summary>
        public CTTShipmentProviderWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public CytaRa.CttexpressServiceReference.CompleteShipmentOutput CompleteShipment(CytaRa.CttexpressServiceReference.CompleteShipmentInput Input) {
            // Channel is created on first use and shared by every later call on this client. Each
            // method passes its input unchanged and returns the service's output.
            return base.Channel.CompleteShipment(Input);
        }
        
        public System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CompleteShipmentOutput> CompleteShipmentAsync(CytaRa.CttexpressServiceReference.CompleteShipmentInput Input) {
            // The Task versions send the same request asynchronously, and a service fault surfaces
            // when the task is awaited.
            return base.Channel.CompleteShipmentAsync(Input);
        }
        
        public CytaRa.CttexpressServiceReference.CreateShipmentOutput CreateShipment(CytaRa.CttexpressServiceReference.CreateShipmentInput Input) {
            return base.Channel.CreateShipment(Input);
        }
        
        public System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CreateShipmentOutput> CreateShipmentAsync(CytaRa.CttexpressServiceReference.CreateShipmentInput Input) {
            return base.Channel.CreateShipmentAsync(Input);
        }
        
        public CytaRa.CttexpressServiceReference.CreateShipmentOutput CreateShipmentWithoutPrint(CytaRa.CttexpressServiceReference.CreateShipmentInput Input) {
            // Takes and returns the same types as CreateShipment, so a caller can switch between
            // the two without other changes.
            return base.Channel.CreateShipmentWithoutPrint(Input);
        }
        
        public System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CreateShipmentOutput> CreateShipmentWithoutPrintAsync(CytaRa.CttexpressServiceReference.CreateShipmentInput Input) {
            return base.Channel.CreateShipmentWithoutPrintAsync(Input);
        }
        
        public CytaRa.CttexpressServiceReference.CloseShipmentOutput CloseShipment(CytaRa.CttexpressServiceReference.CloseShipmentInput Input) {
            return base.Channel.CloseShipment(Input);
        }
        
        public System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CloseShipmentOutput> CloseShipmentAsync(CytaRa.CttexpressServiceReference.CloseShipmentInput Input) {
            return base.Channel.CloseShipmentAsync(Input);
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateShipmentInput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CreateShipmentInput {
        
        /// <summary>
        /// IsRequired makes the serializer always write AuthenticationID, and makes reading fail
        /// when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid AuthenticationID { get; set; }
        
        /// <summary>
        /// A null DeliveryNote is still written, as a nil element, because the member is required
        /// and keeps EmitDefaultValue true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CytaRa.CttexpressServiceReference.DeliveryNote DeliveryNote { get; set; }
        
        /// <summary>
        /// With no Order given, members go out alphabetically: AuthenticationID, DeliveryNote,
        /// RequestID, UserID. This matches the declared order here, and a new member would take its
        /// alphabetical slot.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid RequestID { get; set; }
        
        /// <summary>
        /// UserID is optional. A null value is sent as a nil element, because EmitDefaultValue is
        /// left true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> UserID { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateShipmentOutput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CreateShipmentOutput {
        
        /// <summary>
        /// ErrorsList and ShipmentData are optional, so either can be null in a response and must
        /// be checked before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CytaRa.CttexpressServiceReference.ErrorData[] ErrorsList { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CytaRa.CttexpressServiceReference.ShipmentDataOutput[] ShipmentData { get; set; }
        
        /// <summary>
        /// Status is required, so a response without it throws on deserialization instead of
        /// yielding a default value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CytaRa.CttexpressServiceReference.StatusValues Status { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ShipmentDataOutput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class ShipmentDataOutput {
        
        /// <summary>
        /// ShipmentDataOutput, DocumentData and LabelData use the ShipmentProvider models
        /// namespace, unlike CreateShipmentOutput. A mismatch with the service's XML leaves these
        /// members null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CytaRa.CttexpressServiceReference.DocumentData[] DocumentsList { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CytaRa.CttexpressServiceReference.LabelData[] LabelList { get; set; }
        
        /// <summary>
        /// LastObject is a plain string read as sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastObject { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class DocumentData {
        
        /// <summary>
        /// The byte array is carried in the XML as base64 text and decoded into File on receipt.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] File { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LabelData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class LabelData {
        
        /// <summary>
        /// Each LabelData holds one label as text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class ErrorData {
        
        /// <summary>
        /// Each ErrorData holds only the message text of one error.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
        
    [System.Runtime.Serialization.DataContractAttribute(Name="CompleteShipmentOutput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CompleteShipmentOutput {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CloseShipmentInput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CloseShipmentInput {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CloseShipmentOutput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CloseShipmentOutput {
    }
            
    /// <summary>
    /// As an enum contract, members are written by name, so Sender goes out as "Sender" and the
    /// numbers 1 and 2 matter only inside this program.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressTypeValues", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider.Enums")]
    public enum AddressTypeValues {
        
        /// <summary>
        /// 0 is not a member, so a field left at its default of 0 cannot be serialized and the call
        /// fails.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sender = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Receiver = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PIPTypeValues", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider.Enums")]
    public enum PIPTypeValues {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CargoData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class CargoData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomsData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class CustomsData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DDA", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class DDA {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DeliveryPointData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class DeliveryPointData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleHomeDeliveryData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class MultipleHomeDeliveryData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReturnAuthorizationData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class ReturnAuthorizationData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeWindowData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class TimeWindowData {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DeliveryAggregationInf", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
    public partial class DeliveryAggregationInf {
    }
}
