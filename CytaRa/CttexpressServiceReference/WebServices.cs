using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CytaRa.CttexpressServiceReference
{
	[DebuggerStepThrough]
	[Serializable]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="AddressData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider")]
	public class AddressData : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		private string AddressField;
		
		private string CityField;
		
		[OptionalField]
		private string ContactNameField;
		
		private string CountryField;
		
		[OptionalField]
		private string DoorField;
		
		[OptionalField]
		private string EmailField;
		
		[OptionalField]
		private string FloorField;
		
		[OptionalField]
		private string MobilePhoneField;
		
		private string NameField;
		
		[OptionalField]
		private string NonPTZipCodeField;
		
		[OptionalField]
		private string NonPTZipCodeLocationField;
		
		[OptionalField]
		private int PTZipCode3Field;
		
		[OptionalField]
		private int PTZipCode4Field;
		
		[OptionalField]
		private string PTZipCodeLocationField;
		
		[OptionalField]
		private string PhoneField;
		
		private AddressTypeValues TypeField;

		public event PropertyChangedEventHandler PropertyChanged;
		
		public AddressData()
		{
		}
		
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get { return extensionDataField; }
			set { extensionDataField = value; }
		}
		
		[DataMember(IsRequired=true)]
		public string Address
		{
			get
			{
				return AddressField;
			}
			set
			{
				if ((object) AddressField != (object) value)
				{
					AddressField = value;
					RaisePropertyChanged("Address");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public string City
		{
			get
			{
				return CityField;
			}
			set
			{
				if ((object) CityField != (object) value)
				{
					CityField = value;
					RaisePropertyChanged("City");
				}
			}
		}
		
		[DataMember]
		public string ContactName
		{
			get
			{
				return ContactNameField;
			}
			set
			{
				if ((object) ContactNameField != (object) value)
				{
					ContactNameField = value;
					RaisePropertyChanged("ContactName");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public string Country
		{
			get
			{
				return CountryField;
			}
			set
			{
				if ((object) CountryField != (object) value)
				{
					CountryField = value;
					RaisePropertyChanged("Country");
				}
			}
		}
		
		[DataMember]
		public string Door
		{
			get
			{
				return DoorField;
			}
			set
			{
				if ((object) DoorField != (object) value)
				{
					DoorField = value;
					RaisePropertyChanged("Door");
				}
			}
		}
		
		[DataMember]
		public string Email
		{
			get
			{
				return EmailField;
			}
			set
			{
				if ((object) EmailField != (object) value)
				{
					EmailField = value;
					RaisePropertyChanged("Email");
				}
			}
		}
		
		[DataMember]
		public string Floor
		{
			get
			{
				return FloorField;
			}
			set
			{
				if ((object) FloorField != (object) value)
				{
					FloorField = value;
					RaisePropertyChanged("Floor");
				}
			}
		}
		
		[DataMember]
		public string MobilePhone
		{
			get
			{
				return MobilePhoneField;
			}
			set
			{
				if ((object) MobilePhoneField != (object) value)
				{
					MobilePhoneField = value;
					RaisePropertyChanged("MobilePhone");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public string Name
		{
			get
			{
				return NameField;
			}
			set
			{
				if ((object) NameField != (object) value)
				{
					NameField = value;
					RaisePropertyChanged("Name");
				}
			}
		}
		
		[DataMember]
		public string NonPTZipCode
		{
			get
			{
				return NonPTZipCodeField;
			}
			set
			{
				if ((object) NonPTZipCodeField != (object) value)
				{
					NonPTZipCodeField = value;
					RaisePropertyChanged("NonPTZipCode");
				}
			}
		}
		
		[DataMember]
		public string NonPTZipCodeLocation
		{
			get
			{
				return NonPTZipCodeLocationField;
			}
			set
			{
				if ((object) NonPTZipCodeLocationField != (object) value)
				{
					NonPTZipCodeLocationField = value;
					RaisePropertyChanged("NonPTZipCodeLocation");
				}
			}
		}
		
		[DataMember]
		public int PTZipCode3
		{
			get
			{
				return PTZipCode3Field;
			}
			set
			{
				if (!PTZipCode3Field.Equals(value))
				{
					PTZipCode3Field = value;
					RaisePropertyChanged("PTZipCode3");
				}
			}
		}
		
		[DataMember]
		public int PTZipCode4
		{
			get
			{
				return PTZipCode4Field;
			}
			set
			{
				if (!PTZipCode4Field.Equals(value))
				{
					PTZipCode4Field = value;
					RaisePropertyChanged("PTZipCode4");
				}
			}
		}
		
		[DataMember]
		public string PTZipCodeLocation
		{
			get
			{
				return PTZipCodeLocationField;
			}
			set
			{
				if ((object) PTZipCodeLocationField != (object) value)
				{
					PTZipCodeLocationField = value;
					RaisePropertyChanged("PTZipCodeLocation");
				}
			}
		}
		
		[DataMember]
		public string Phone
		{
			get
			{
				return PhoneField;
			}
			set
			{
				if ((object) PhoneField != (object) value)
				{
					PhoneField = value;
					RaisePropertyChanged("Phone");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public AddressTypeValues Type
		{
			get
			{
				return TypeField;
			}
			set
			{
				if (!TypeField.Equals(value))
				{
					TypeField = value;
					RaisePropertyChanged("Type");
				}
			}
		}
		
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}

namespace CytaRa.CttexpressServiceReference
{
	[DebuggerStepThrough]
	[Serializable]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="ShipmentData", Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider" )]
	public class ShipmentData : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ATCodeField;
		
		[OptionalField]
		private CargoData CargoDataField;
		
		private string ClientReferenceField;
		
		[OptionalField]
		private string CodigoAgrupamentoField;
		
		[OptionalField]
		private CustomsData CustomsDataField;
		
		[OptionalField]
		private decimal DeclaredValueField;
		
		[OptionalField]
		private ExportTypeValues? ExportTypeField;
		
		private bool IsDevolutionField;
		
		[OptionalField]
		private string ObservationsField;
		
		[OptionalField]
		private string OriginalObjectField;
		
		private int QuantityField;
		
		[OptionalField]
		private UPUCodeValues? UPUCodeField;
		
		[OptionalField]
		private DateTime ValidationDateField;
		
		private int WeightField;

		public event PropertyChangedEventHandler PropertyChanged;
		
		public ShipmentData()
		{
		}
		
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get { return extensionDataField; }
			set { extensionDataField = value; }
		}
		
		[DataMember]
		public string ATCode
		{
			get
			{
				return ATCodeField;
			}
			set
			{
				if ((object) ATCodeField != (object) value)
				{
					ATCodeField = value;
					RaisePropertyChanged("ATCode");
				}
			}
		}
		
		[DataMember]
		public CargoData CargoData
		{
			get
			{
				return CargoDataField;
			}
			set
			{
				if ((object) CargoDataField != (object) value)
				{
					CargoDataField = value;
					RaisePropertyChanged("CargoData");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public string ClientReference
		{
			get
			{
				return ClientReferenceField;
			}
			set
			{
				if ((object) ClientReferenceField != (object) value)
				{
					ClientReferenceField = value;
					RaisePropertyChanged("ClientReference");
				}
			}
		}
		
		[DataMember]
		public string CodigoAgrupamento
		{
			get
			{
				return CodigoAgrupamentoField;
			}
			set
			{
				if ((object) CodigoAgrupamentoField != (object) value)
				{
					CodigoAgrupamentoField = value;
					RaisePropertyChanged("CodigoAgrupamento");
				}
			}
		}
		
		[DataMember]
		public CustomsData CustomsData
		{
			get
			{
				return CustomsDataField;
			}
			set
			{
				if ((object) CustomsDataField != (object) value)
				{
					CustomsDataField = value;
					RaisePropertyChanged("CustomsData");
				}
			}
		}
		
		[DataMember]
		public decimal DeclaredValue
		{
			get
			{
				return DeclaredValueField;
			}
			set
			{
				if (!DeclaredValueField.Equals(value))
				{
					DeclaredValueField = value;
					RaisePropertyChanged("DeclaredValue");
				}
			}
		}
		
		[DataMember]
		public ExportTypeValues? ExportType
		{
			get
			{
				return ExportTypeField;
			}
			set
			{
				if (!ExportTypeField.Equals(value))
				{
					ExportTypeField = value;
					RaisePropertyChanged("ExportType");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public bool IsDevolution
		{
			get
			{
				return IsDevolutionField;
			}
			set
			{
				if (!IsDevolutionField.Equals(value))
				{
					IsDevolutionField = value;
					RaisePropertyChanged("IsDevolution");
				}
			}
		}
		
		[DataMember]
		public string Observations
		{
			get
			{
				return ObservationsField;
			}
			set
			{
				if ((object) ObservationsField != (object) value)
				{
					ObservationsField = value;
					RaisePropertyChanged("Observations");
				}
			}
		}
		
		[DataMember]
		public string OriginalObject
		{
			get
			{
				return OriginalObjectField;
			}
			set
			{
				if ((object) OriginalObjectField != (object) value)
				{
					OriginalObjectField = value;
					RaisePropertyChanged("OriginalObject");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public int Quantity
		{
			get
			{
				return QuantityField;
			}
			set
			{
				if (!QuantityField.Equals(value))
				{
					QuantityField = value;
					RaisePropertyChanged("Quantity");
				}
			}
		}
		
		[DataMember]
		public UPUCodeValues? UPUCode
		{
			get
			{
				return UPUCodeField;
			}
			set
			{
				if (!UPUCodeField.Equals(value))
				{
					UPUCodeField = value;
					RaisePropertyChanged("UPUCode");
				}
			}
		}
		
		[DataMember]
		public DateTime ValidationDate
		{
			get
			{
				return ValidationDateField;
			}
			set
			{
				if (!ValidationDateField.Equals(value))
				{
					ValidationDateField = value;
					RaisePropertyChanged("ValidationDate");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public int Weight
		{
			get
			{
				return WeightField;
			}
			set
			{
				if (!WeightField.Equals(value))
				{
					WeightField = value;
					RaisePropertyChanged("Weight");
				}
			}
		}
		
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	[DebuggerStepThrough]
	[DataContract(Namespace="http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider", Name="PIPAuthorizationData")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	public class PIPAuthorizationData : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		
		private PIPTypeValues PIPTypeField;

		public event PropertyChangedEventHandler PropertyChanged;
				
		public PIPAuthorizationData()
		{
		}
		
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get { return extensionDataField; }
			set { extensionDataField = value; }
		}
		
		[DataMember(IsRequired=true)]
		public PIPTypeValues PIPType
		{
			get
			{
				return PIPTypeField;
			}
			set
			{
				if (!PIPTypeField.Equals(value))
				{
					PIPTypeField = value;
					RaisePropertyChanged("PIPType");
				}
			}
		}
		
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}

namespace CytaRa.CttexpressServiceReference
{
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/CTTExpressoWS.Models.ShipmentProvider", Name="SpecialService")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	public class SpecialService : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private DateTime? CertainDateField;
		
		[OptionalField]
		private DDA DDAField;
		
		[OptionalField]
		private DeliveryPointData DeliveryPointField;
		
		[OptionalField]
		private MultipleHomeDeliveryData MultipleHomeDeliveryField;
		
		[OptionalField]
		private ReturnAuthorizationData ReturnAuthorizationField;
		
		private SpecialServiceTypeValues SpecialServiceTypeField;
		
		[OptionalField]
		private TimeWindowData TimeWindowField;
		
		[OptionalField]
		private decimal ValueField;

		public event PropertyChangedEventHandler PropertyChanged;
		
		public SpecialService()
		{
		}
		
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get { return extensionDataField; }
			set { extensionDataField = value; }
		}
		
		[DataMember]
		public DateTime? CertainDate
		{
			get
			{
				return CertainDateField;
			}
			set
			{
				if (!CertainDateField.Equals(value))
				{
					CertainDateField = value;
					RaisePropertyChanged("CertainDate");
				}
			}
		}
		
		[DataMember]
		public DDA DDA
		{
			get
			{
				return DDAField;
			}
			set
			{
				if ((object) DDAField != (object) value)
				{
					DDAField = value;
					RaisePropertyChanged("DDA");
				}
			}
		}
		
		[DataMember]
		public DeliveryPointData DeliveryPoint
		{
			get
			{
				return DeliveryPointField;
			}
			set
			{
				if ((object) DeliveryPointField != (object) value)
				{
					DeliveryPointField = value;
					RaisePropertyChanged("DeliveryPoint");
				}
			}
		}
		
		[DataMember]
		public MultipleHomeDeliveryData MultipleHomeDelivery
		{
			get
			{
				return MultipleHomeDeliveryField;
			}
			set
			{
				if ((object) MultipleHomeDeliveryField != (object) value)
				{
					MultipleHomeDeliveryField = value;
					RaisePropertyChanged("MultipleHomeDelivery");
				}
			}
		}
		
		[DataMember]
		public ReturnAuthorizationData ReturnAuthorization
		{
			get
			{
				return ReturnAuthorizationField;
			}
			set
			{
				if ((object) ReturnAuthorizationField != (object) value)
				{
					ReturnAuthorizationField = value;
					RaisePropertyChanged("ReturnAuthorization");
				}
			}
		}
		
		[DataMember(IsRequired=true)]
		public SpecialServiceTypeValues SpecialServiceType
		{
			get
			{
				return SpecialServiceTypeField;
			}
			set
			{
				if (!SpecialServiceTypeField.Equals(value))
				{
					SpecialServiceTypeField = value;
					RaisePropertyChanged("SpecialServiceType");
				}
			}
		}
		
		[DataMember]
		public TimeWindowData TimeWindow
		{
			get
			{
				return TimeWindowField;
			}
			set
			{
				if ((object) TimeWindowField != (object) value)
				{
					TimeWindowField = value;
					RaisePropertyChanged("TimeWindow");
				}
			}
		}
		
		[DataMember]
		public decimal Value
		{
			get
			{
				return ValueField;
			}
			set
			{
				if (!ValueField.Equals(value))
				{
					ValueField = value;
					RaisePropertyChanged("Value");
				}
			}
		}
		
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
