namespace CytaRa.CttexpressServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider.Enum" +
        "s", Name="DeliveryPointTypeValues")]
    public enum DeliveryPointTypeValues {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostOffice = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shop = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParcelLocker = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostalCollectionFacility = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider.Enum" +
        "s", Name="ExportTypeValues")]
    public enum ExportTypeValues {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Permanent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemporaryPassiveImprovement = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemporaryExhibition = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CttexpressServiceReference.ICTTShipmentProviderWS")]
    public interface ICTTShipmentProviderWS {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CompleteShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CompleteShipmentResponse")]
        CytaRa.CttexpressServiceReference.CompleteShipmentOutput CompleteShipment(CytaRa.CttexpressServiceReference.CompleteShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CompleteShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CompleteShipmentResponse")]
        System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CompleteShipmentOutput> CompleteShipmentAsync(CytaRa.CttexpressServiceReference.CompleteShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CreateShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentResponse")]
        CytaRa.CttexpressServiceReference.CreateShipmentOutput CreateShipment(CytaRa.CttexpressServiceReference.CreateShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CreateShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentResponse")]
        System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CreateShipmentOutput> CreateShipmentAsync(CytaRa.CttexpressServiceReference.CreateShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentWithoutPrint", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentWithoutPrintResponse")]
        CytaRa.CttexpressServiceReference.CreateShipmentOutput CreateShipmentWithoutPrint(CytaRa.CttexpressServiceReference.CreateShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentWithoutPrint", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CreateShipmentWithoutPrintResponse")]
        System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CreateShipmentOutput> CreateShipmentWithoutPrintAsync(CytaRa.CttexpressServiceReference.CreateShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CloseShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CloseShipmentResponse")]
        CytaRa.CttexpressServiceReference.CloseShipmentOutput CloseShipment(CytaRa.CttexpressServiceReference.CloseShipmentInput Input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICTTShipmentProviderWS/CloseShipment", ReplyAction="http://tempuri.org/ICTTShipmentProviderWS/CloseShipmentResponse")]
        System.Threading.Tasks.Task<CytaRa.CttexpressServiceReference.CloseShipmentOutput> CloseShipmentAsync(CytaRa.CttexpressServiceReference.CloseShipmentInput Input);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider.Enum" +
        "s", Name="SpecialServiceTypeValues")]
    public enum SpecialServiceTypeValues {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostalObject = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AgainstReimbursement = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NominativeCheck = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saturday = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnDocumentSigned = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialInsurance = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fragil = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Back = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecondScheduledDelivery = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SMS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryPoint = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthorizeReturn = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleHomeDelivery = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeWindow = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CertainDay = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhoneContact = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LiveTracking = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryAggregation = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContactoAgendamento = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaturdayShopping = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntregaFinalManha = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntregaDomingo = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MateriaisPerigosos = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntregaComAjudante = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntregaGrandesSuperficies = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SeguroExtra = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EntregaSabado = 56,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS", Name="StatusValues")]
    public enum StatusValues {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failure = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,
    }
}
