namespace CytaRa.CttexpressServiceReference {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvid" +
        "er.Enums", Name="TimeWindowValues")]
    public enum TimeWindowValues : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_07h30_08h30_Spain = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_08h00_10h00 = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_10h00_13h00 = 3,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_13h00_16h00 = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_16h00_19h00 = 5,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_19h00_22h00 = 6,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliverySaturday_10h00_14h00 = 7,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_07h00_08h30_Spain = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_08h00_14h00_Spain = 9,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_14h00_19h00_Spain = 10,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_09h00_13h00 = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery_14h00_18h00 = 12,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvid" +
        "er.Enums", Name="UPUCodeValues")]
    public enum UPUCodeValues : int {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Samples = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Documents = 91,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Goods = 11,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Others = 999,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gift = 31,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Devolution = 121,
    }
}
