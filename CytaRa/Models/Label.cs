namespace CytaRa.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Plain data holder for one label line. No setter validates anything, so any string may be
    /// null or empty and any number zero.
    /// </summary>
    public class Label
    {
        private int _id;
        private string _transDocument;
        private string _transSerial;
        private double _transDocNumber;
        private double _lineItemID;
        /// <summary>
        /// Prefijo de la empresa. No cambiable
        /// 9 dígitos incluyendo el check digit.
        /// Se residentga al empezar y se le añade un número desde el 0 al 99.999. De esta manera no se agota nunca, o dura muchisiimo.
        /// </summary>
        private string _companyPrefix;

        private string _dataIns;
        /// <summary>
        /// 12 dígitos
        /// Construido por la ItemID y el  https://www.codigobarrascentroasturias.es/check-digit-en-codigo-de-barras.html
        /// Tambier podrían ser 11 o 13, dependiendo del tipo de Número Global del producto (GTIN) que no tienen porqué lelgar a cumplir todos 13 Dígitos. P. e. EAN UPC que son de 8 y 12 dígitos.
        /// Códigos de fabricantes: Concedidos a los fabricantes e importadores que desean comercializar sus productos en el mercado. Constan de dos partes: FABRICANTE y PRODUCTO.
        /// </summary>
        private string _itemID;
        private string _description;
        private double _quantity;
        private double _unitPrice;
        private double _taxIncludedPrice;
        /// <summary>
        /// Prefiijo estímado. 
        /// </summary>
        private string _barcode;
        private string _guid;
        /// <!-- SSCC (Serial Shipping Container Code) is in fact an aggregation code because
        /// it aggregates the transportation unit with all its single pieces and possibly generic box
        /// and (optionally) deeper packaging levels in it.
        /// (00) SSCC	
        /// </summary>
        private string _sscc;
        /// <summary>
        /// <!-- This is GTIN (GLOBAL TRADE ITEM NUMBER) of the item being scanned.
        /// It can be a consumer unit, a GTIN of a logistics unit, or a GTIN of a transportation unit
        /// depending on the level at which the scanning occurrs.
        /// (01) GTIN
        /// Referencia Básica
        /// </summary>
        private string _gtin;
        /// <summary>
        /// CONTENT xGTIN of the items contained (in cases only applicable in addition to SSCC).
        /// (02)CONTENT = GTIN de los artículos de transporte contenidos 
        /// </summary>
        private string _gTINOtherUnits;
        /// <summary>
        ///(10) BATCH/LOT	Número de lote
        /// </summary>
        private string _batchCode;
        /// <summary>
        ///(11) PROD DATE	Fecha de producción
        /// </summary>
        private string _productionDate;
        /// <summary>
        ///(13) PACK DATE	Fecha de envasado
        /// </summary>
        private string _packagingDate;
        /// <summary>
        /// (15) BEST BEFORE ó BEST BY	Consumir preferentemente o consumir antes del final de
        /// </summary>
        private string _bestBeforeDate;
        /// <!--(16)BEST BEFORE ó BEST BY
        /// Consumir antes del final de
        /// </summary>
        private string _expirationDate;
        /// <summary>
        /// (21) SERIAL Número de serie
        /// </summary>
        private string _loteNumber;
        /// <summary>
        /// (400) ORDER Número de orden de pedido del cliente
        /// </summary>
        private string _customerPurchaseOrderNumber;
        /// <summary>
        /// (410) SHIP TO LOC	Código para identificar la localización de la entidad de origen
        /// </summary>
        private string _referenceToSourceEntity;
        /// <summary>
        /// (30) VAR COUNT	Unidades variables
        /// </summary>        
        private string _quantityOfEach;
        /// <summary>
        /// (310) VAR. MEASURE Medida variable (310.1-310.5)
        /// </summary>
        private string _netWeightOfTheProduct;
        /// <summary>
        /// (311) VAR. MEASURE Medida variable (311.1-311.5)
        /// </summary>
        private string _groosWeightOfTheProduct;
        /// <summary>
        /// (37)COUNT No. de unidades contenidas
        /// </summary>                
        private string _quantityOfTheTradeItem;

        /// <summary>
        /// Nullable so that "no pallet" serializes as null and stays distinct from pallet number 0.
        /// </summary>
        private int? _numPalete;
        
        /// <summary>
        /// Defaults to Mono, so a label created here or read from JSON without this key is never
        /// left at the enum's zero value by accident.
        /// </summary>
        private LabelType _labelType = LabelType.Mono;

        // <!-- List of possible extension fields can be added but are not currently included
        // Sec 3.6 of Serialization and Data Capture Application Notes for white list of possible fields
        // https://www.gs1ca.org/documents/GS1_Western_Europe_MPS_Serialization_and_Data_Capture_Guidelines_v.3.3.pdf-->

        private List<GS1Fields> _gS1Fields = new List<GS1Fields>();

        /// <summary>
        /// Json.NET builds instances through this parameterless constructor and then fills each
        /// property through its setter, so field initializers above run first.
        /// </summary>
        public Label()
        {

        }

        public int Id { get => _id; set => _id = value; }
        public string TransDocument { get => _transDocument; set => _transDocument = value; }
        public string TransSerial { get => _transSerial; set => _transSerial = value; }
        public double TransDocNumber { get => _transDocNumber; set => _transDocNumber = value; }
        public double LineItemID { get => _lineItemID; set => _lineItemID = value; }
        public string CompanyPrefix { get => _companyPrefix; set => _companyPrefix = value; }
        public string DataIns { get => _dataIns; set => _dataIns = value; }
        public string ItemID { get => _itemID; set => _itemID = value; }
        public string Description { get => _description; set => _description = value; }
        public double Quantity { get => _quantity; set => _quantity = value; }
        public double UnitPrice { get => _unitPrice; set => _unitPrice = value; }
        public double TaxIncludedPrice { get => _taxIncludedPrice; set => _taxIncludedPrice = value; }
        public string Barcode { get => _barcode; set => _barcode = value; }
        public string Guid { get => _guid; set => _guid = value; }
        public string SSCC { get => _sscc; set => _sscc = value; }
        public string GTIN { get => _gtin; set => _gtin = value; }
        public string GTINOtherUnits { get => _gTINOtherUnits; set => _gTINOtherUnits = value; }
        public string BatchCode { get => _batchCode; set => _batchCode = value; }
        /// <summary>
        /// Dates are kept as raw strings with no parsing or format check. Any ordering or
        /// comparison must parse them first.
        /// </summary>
        public string ProductionDate { get => _productionDate; set => _productionDate = value; }
        public string PackagingDate { get => _packagingDate; set => _packagingDate = value; }
        public string BestBeforeDate { get => _bestBeforeDate; set => _bestBeforeDate = value; }
        public string ExpirationDate { get => _expirationDate; set => _expirationDate = value; }
        public string LoteNumber { get => _loteNumber; set => _loteNumber = value; }
        public string ReferenceToSourceEntity { get => _referenceToSourceEntity; set => _referenceToSourceEntity = value; }
        public string QuantityOfEach { get => _quantityOfEach; set => _quantityOfEach = value; }
        /// <summary>
        /// Weights and counts are strings too, so arithmetic on them needs explicit conversion.
        /// </summary>
        public string NetWeightOfTheProduct { get => _netWeightOfTheProduct; set => _netWeightOfTheProduct = value; }
        /// <summary>
        /// Json.NET writes and reads each property under its own name by default. Renaming one,
        /// even to fix spelling, changes the JSON key and breaks existing payloads.
        /// </summary>
        public string GroosWeightOfTheProduct { get => _groosWeightOfTheProduct; set => _groosWeightOfTheProduct = value; }
        public string QuantityOfTheTradeItem { get => _quantityOfTheTradeItem; set => _quantityOfTheTradeItem = value; }
        public string CustomerPurchaseOrderNumber { get => _customerPurchaseOrderNumber; set => _customerPurchaseOrderNumber = value; }
        public LabelType LabelType { get => _labelType; set => _labelType = value; }
        public int? NumPalete { get => _numPalete; set => _numPalete = value; }

        /// <summary>
        /// JsonIgnore keeps this list out of both serialized output and deserialized input, so JSON
        /// never sets it. It keeps whatever was assigned in code, starting with the empty list.
        /// </summary>
        [JsonIgnore, JsonConverter(typeof(GS1FieldsConverter))]
        public List<GS1Fields> GS1Fields { get => _gS1Fields; set => _gS1Fields = value; }
    }

    /// <summary>
    /// One name/value pair. Neither part is checked, and duplicates in the owning list are kept as
    /// they are.
    /// </summary>
    public class GS1Fields
    {
        private string _name;
        private string _value;

        public GS1Fields()
        {

        }

        public string Name { get => _name; set => _name = value; }
        public string Value { get => _value; set => _value = value; }
    }
}
