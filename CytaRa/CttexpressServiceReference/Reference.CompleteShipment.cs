namespace CytaRa.CttexpressServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompleteShipmentInput", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS")]
    public partial class CompleteShipmentInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AuthenticationIDField;
        
        private DeliveryNote DeliveryNoteField;
        
        private System.Guid RequestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> UserIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid AuthenticationID {
            get {
                return this.AuthenticationIDField;
            }
            set {
                if ((this.AuthenticationIDField.Equals(value) != true)) {
                    this.AuthenticationIDField = value;
                    this.RaisePropertyChanged("AuthenticationID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public DeliveryNote DeliveryNote {
            get {
                return this.DeliveryNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.DeliveryNoteField, value) != true)) {
                    this.DeliveryNoteField = value;
                    this.RaisePropertyChanged("DeliveryNote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid RequestID {
            get {
                return this.RequestIDField;
            }
            set {
                if ((this.RequestIDField.Equals(value) != true)) {
                    this.RequestIDField = value;
                    this.RaisePropertyChanged("RequestID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeliveryNote", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider" +
        "")]
    public partial class DeliveryNote : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ClientIdField;
        
        private string ContractIdField;
        
        private int DistributionChannelIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtDataField;
        
        private ShipmentCTT[] ShipmentCTTField;
        
        private string SubProductIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIdField, value) != true)) {
                    this.ClientIdField = value;
                    this.RaisePropertyChanged("ClientId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ContractId {
            get {
                return this.ContractIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractIdField, value) != true)) {
                    this.ContractIdField = value;
                    this.RaisePropertyChanged("ContractId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DistributionChannelId {
            get {
                return this.DistributionChannelIdField;
            }
            set {
                if ((this.DistributionChannelIdField.Equals(value) != true)) {
                    this.DistributionChannelIdField = value;
                    this.RaisePropertyChanged("DistributionChannelId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtData {
            get {
                return this.ExtDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtDataField, value) != true)) {
                    this.ExtDataField = value;
                    this.RaisePropertyChanged("ExtData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ShipmentCTT[] ShipmentCTT {
            get {
                return this.ShipmentCTTField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipmentCTTField, value) != true)) {
                    this.ShipmentCTTField = value;
                    this.RaisePropertyChanged("ShipmentCTT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubProductId {
            get {
                return this.SubProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SubProductIdField, value) != true)) {
                    this.SubProductIdField = value;
                    this.RaisePropertyChanged("SubProductId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShipmentCTT", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider" +
        "")]
    public partial class ShipmentCTT : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DeliveryAggregationInf DeliveryAgregationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtDataField;
        
        private bool HasSenderInformationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PIPAuthorizationData[] PIPAuthorizationField;
        
        private AddressData ReceiverDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AddressData SenderDataField;
        
        private ShipmentData ShipmentDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SpecialService[] SpecialServicesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DeliveryAggregationInf DeliveryAgregation {
            get {
                return this.DeliveryAgregationField;
            }
            set {
                if ((object.ReferenceEquals(this.DeliveryAgregationField, value) != true)) {
                    this.DeliveryAgregationField = value;
                    this.RaisePropertyChanged("DeliveryAgregation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtData {
            get {
                return this.ExtDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtDataField, value) != true)) {
                    this.ExtDataField = value;
                    this.RaisePropertyChanged("ExtData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HasSenderInformation {
            get {
                return this.HasSenderInformationField;
            }
            set {
                if ((this.HasSenderInformationField.Equals(value) != true)) {
                    this.HasSenderInformationField = value;
                    this.RaisePropertyChanged("HasSenderInformation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PIPAuthorizationData[] PIPAuthorization {
            get {
                return this.PIPAuthorizationField;
            }
            set {
                if ((object.ReferenceEquals(this.PIPAuthorizationField, value) != true)) {
                    this.PIPAuthorizationField = value;
                    this.RaisePropertyChanged("PIPAuthorization");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AddressData ReceiverData {
            get {
                return this.ReceiverDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ReceiverDataField, value) != true)) {
                    this.ReceiverDataField = value;
                    this.RaisePropertyChanged("ReceiverData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AddressData SenderData {
            get {
                return this.SenderDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SenderDataField, value) != true)) {
                    this.SenderDataField = value;
                    this.RaisePropertyChanged("SenderData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ShipmentData ShipmentData {
            get {
                return this.ShipmentDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipmentDataField, value) != true)) {
                    this.ShipmentDataField = value;
                    this.RaisePropertyChanged("ShipmentData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SpecialService[] SpecialServices {
            get {
                return this.SpecialServicesField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialServicesField, value) != true)) {
                    this.SpecialServicesField = value;
                    this.RaisePropertyChanged("SpecialServices");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
