/*
 * Represents one customer row in a wizard grid. It gathers contact and address details, parcel
 * weight and measure totals, money totals, delivery option flags and the customer's Document list,
 * along with strings for generated shipment and manifest files, a tracking link and error text.
 * Each property is a plain get/set over its own field, with no validation or derived logic.
 * Attributes from System.ComponentModel and SmartFramework only attach metadata such as header
 * text, visibility, read-only state, alignment and currency display. The class enforces none of
 * that metadata, so a property marked ReadOnly(true) still has a public setter that code can call.
 */
using System.Collections.Generic;
using SmartFramework.Core.CustomAttributes;
using SmartFramework.Sage50c.CustomAttributes;
using System.Windows.Forms;
using System.ComponentModel;

namespace CytaRa.Models.Wizard
{
    public class Customer
    {
        /// <summary>
        /// Stored as a double, so callers that compare or format it as an identifier must allow for
        /// the floating-point type.
        /// </summary>
        private double customerID;
        private string organizationName;
        private string customerReference;
        private int numDocuments;
        private string email;
        private string mobileNumber;
        private string phoneNumber;
        private string address1;
        private string address2;
        private string postCode;
        private string county;
        private string district;
        private string countryID;
        /// <summary>
        /// Weight, the three measures and the volume count start at 1, not 0, so a fresh Customer
        /// reports GrossWeightTotal 1, each measure 1 and NumVols 1 until something assigns them.
        /// </summary>
        private double grossWeightTotal = 1;
        private double measureLengthTotal = 1;
        private double measureWidthTotal = 1;
        private double measureDepthTotal = 1;
        private int numVols = 1;
        private string attachmentName;
        private string fileName;
        private string generatedShipment;
        private string generatedManifest;
        private string generatedShipmentTrackingLink;
        private double total;
        private double totalTaxAmount;
        private double carrierPort;
        private string errors;
        /// <summary>
        /// Created with the object so Documents is non-null on a new Customer, but the public
        /// setter can still replace it with null.
        /// </summary>
        private List<Document> documents = new List<Document>();
        /// <summary>
        /// These five flags start false and chargesCollectDestinationValue starts at 0, so every
        /// option on a new row is off.
        /// </summary>
        private bool customsDeclaration;
        private bool isDangerousShipment;
        private bool chargesCollectDestination;
        private double chargesCollectDestinationValue;
        private bool sendSms;
        private bool sendPredict;
        /// <summary>
        /// Unlike the other flags, Select starts true, so every new row begins selected.
        /// </summary>
        private bool select = true;
        public Customer()
        {
        }

        /// <summary>
        /// The header text is two spaces, which gives the column a blank title, and ReadOnly(false)
        /// keeps its descriptor writable even though it is marked Visible(false).
        /// </summary>
        [Visible(false)]
        [ReadOnly(false)]
        [DisplayName("  ")]
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleCenter)]
        public bool Select
        {
            get
            {
                return select;
            }
            set
            {
                select = value;
            }
        }

        /// <summary>
        /// ReadOnly(true) makes the property descriptor report read-only to ComponentModel-based
        /// binding, yet the setter stays public for code that fills the row.
        /// </summary>
        [DisplayName("Cliente ID")]
        [ReadOnly(true)]
        public double CustomerID
        {
            get
            {
                return customerID;
            }
            set
            {
                customerID = value;
            }
        }

        [ReadOnly(true)]
        [DisplayName("Cliente")]
        public string OrganizationName
        {
            get
            {
                return organizationName;
            }
            set
            {
                organizationName = value;
            }
        }

        [ReadOnly(false)]
        [DisplayName("Referência")]
        [Visible(true)]
        public string CustomerReference
        {
            get
            {
                return customerReference;
            }
            set
            {
                customerReference = value;
            }
        }

        /// <summary>
        /// Holds its own count and is not derived from Documents, so nothing here keeps it equal to
        /// Documents.Count, and whoever fills the row must set both.
        /// </summary>
        [ReadOnly(true)]
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Nº Docs.")]
        public int NumDocuments
        {
            get
            {
                return numDocuments;
            }
            set
            {
                numDocuments = value;
            }
        }

        [Visible(true)]
        [ReadOnly(false)]
        [DisplayName("Email")]
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }

        [Visible(true)]
        [DisplayName("Telémovel")]
        [ReadOnly(false)]
        public string MobileNumber
        {
            get
            {
                return mobileNumber;
            }
            set
            {
                mobileNumber = value;
            }
        }

        [Visible(true)]
        [DisplayName("Telefone")]
        [ReadOnly(false)]
        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
            }
        }

        [ReadOnly(false)]
        [DisplayName("Morada 1")]
        [Visible(true)]
        public string Address1
        {
            get
            {
                return address1;
            }
            set
            {
                address1 = value;
            }
        }

        [ReadOnly(false)]
        [DisplayName("Morada 2")]
        [Visible(true)]
        public string Address2
        {
            get
            {
                return address2;
            }
            set
            {
                address2 = value;
            }
        }

        [ReadOnly(false)]
        [Visible(true)]
        [DisplayName("Código Postal")]
        public string PostCode
        {
            get
            {
                return postCode;
            }
            set
            {
                postCode = value;
            }
        }

        /// <summary>
        /// County is the only address field marked ReadOnly(true) and Visible(false), while
        /// District carries the Cidade header.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("County")]
        [Visible(false)]
        public string County
        {
            get
            {
                return county;
            }
            set
            {
                county = value;
            }
        }

        [Visible(true)]
        [ReadOnly(false)]
        [DisplayName("Cidade")]
        public string District
        {
            get
            {
                return district;
            }
            set
            {
                district = value;
            }
        }

        [Visible(true)]
        [DisplayName("CountryID")]
        [ReadOnly(false)]
        public string CountryID
        {
            get
            {
                return countryID;
            }
            set
            {
                countryID = value;
            }
        }

        /// <summary>
        /// Has no ReadOnly or Visible attribute, so ComponentModel treats it as writable by
        /// default, and the same holds for the three measure totals and NumVols below.
        /// </summary>
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Peso Bruto Total")]
        public double GrossWeightTotal
        {
            get
            {
                return grossWeightTotal;
            }
            set
            {
                grossWeightTotal = value;
            }
        }

        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Valor Mínimo Total")]
        public double MeasureLengthTotal
        {
            get
            {
                return measureLengthTotal;
            }
            set
            {
                measureLengthTotal = value;
            }
        }

        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Largura Total")]
        public double MeasureWidthTotal
        {
            get
            {
                return measureWidthTotal;
            }
            set
            {
                measureWidthTotal = value;
            }
        }

        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Profundidade Total")]
        public double MeasureDepthTotal
        {
            get
            {
                return measureDepthTotal;
            }
            set
            {
                measureDepthTotal = value;
            }
        }

        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [DisplayName("Nº Vols.")]
        public int NumVols
        {
            get
            {
                return numVols;
            }
            set
            {
                numVols = value;
            }
        }

        /// <summary>
        /// Has no DisplayName, so a descriptor-based header falls back to the property name,
        /// AttachmentName.
        /// </summary>
        [ReadOnly(false)]
        [Visible(false)]
        public string AttachmentName
        {
            get
            {
                return attachmentName;
            }
            set
            {
                attachmentName = value;
            }
        }

        [DisplayName("Nome Ficheiro")]
        [ReadOnly(false)]
        [Visible(true)]
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// The property is spelled GenaratedShipment while its field is generatedShipment, so
        /// binding or reflection by name must use the property spelling, and the same applies to
        /// GenaratedShipmentTrackingLink.
        /// </summary>
        [DisplayName("Ficheiro")]
        [Visible(false)]
        [ReadOnly(false)]
        public string GenaratedShipment
        {
            get
            {
                return generatedShipment;
            }
            set
            {
                generatedShipment = value;
            }
        }

        [Visible(false)]
        [DisplayName("Manifesto")]
        [ReadOnly(false)]
        public string GeneratedManifest
        {
            get
            {
                return generatedManifest;
            }
            set
            {
                generatedManifest = value;
            }
        }

        [DisplayName("Rastreio")]
        [ReadOnly(true)]
        [Visible(false)]
        public string GenaratedShipmentTrackingLink
        {
            get
            {
                return generatedShipmentTrackingLink;
            }
            set
            {
                generatedShipmentTrackingLink = value;
            }
        }

        /// <summary>
        /// Stored as given, because the class never sums Documents or any other field into Total,
        /// TotalTaxAmount or CarrierPort, so callers must set all three.
        /// </summary>
        [DisplayName("Total")]
        [Currency(true)]
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [Format("")]
        [ReadOnly(true)]
        [Visible(false)]
        public double Total
        {
            get
            {
                return total;
            }
            set
            {
                total = value;
            }
        }

        [ReadOnly(true)]
        [Format("")]
        [Currency(true)]
        [DisplayName("TotalTaxAmount")]
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [Visible(false)]
        public double TotalTaxAmount
        {
            get
            {
                return totalTaxAmount;
            }
            set
            {
                totalTaxAmount = value;
            }
        }

        [Format("")]
        [DisplayName("CarrierPort")]
        [DataGridViewContentAlignment(DataGridViewContentAlignment.MiddleRight)]
        [Visible(false)]
        [Currency(true)]
        [ReadOnly(true)]
        public double CarrierPort
        {
            get
            {
                return carrierPort;
            }
            set
            {
                carrierPort = value;
            }
        }
        /// <summary>
        /// All error text for the row lives in one string that the class neither appends to nor
        /// clears, so callers decide how messages build up.
        /// </summary>
        [Visible(false)]
        [DisplayName("Erros")]
        [ReadOnly(true)]
        public string Errors
        {
            get
            {
                return errors;
            }
            set
            {
                errors = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so adding or removing items through it changes this
        /// Customer directly, and the setter swaps the reference and accepts null.
        /// </summary>
        [ReadOnly(true)]
        [Visible(false)]
        public List<Document> Documents
        {
            get
            {
                return documents;
            }
            set
            {
                documents = value;
            }
        }
        /// <summary>
        /// CustomsDeclaration and IsDangerousShipment are marked Visible(true) but ReadOnly(true),
        /// so their descriptors report read-only while code can still set them.
        /// </summary>
        [Visible(true)]
        [ReadOnly(true)]
        [DisplayName("Declaração Aduaneira")]
        public bool CustomsDeclaration
        {
            get
            {
                return customsDeclaration;
            }
            set
            {
                customsDeclaration = value;
            }
        }

        [DisplayName("Perigoso")]
        [ReadOnly(true)]
        [Visible(true)]
        public bool IsDangerousShipment
        {
            get
            {
                return isDangerousShipment;
            }
            set
            {
                isDangerousShipment = value;
            }
        }

        /// <summary>
        /// This flag and ChargesCollectDestinationValue are independent fields, so turning the flag
        /// off does not reset the value, and a value can be set while the flag is false.
        /// </summary>
        [ReadOnly(false)]
        [DisplayName("Cobrança Destinatário")]
        [Visible(true)]
        public bool ChargesCollectDestination
        {
            get
            {
                return chargesCollectDestination;
            }
            set
            {
                chargesCollectDestination = value;
            }
        }

        [DisplayName("Cobrança Destinatário Valor")]
        [ReadOnly(false)]
        [Visible(true)]
        public double ChargesCollectDestinationValue
        {
            get
            {
                return chargesCollectDestinationValue;
            }
            set
            {
                chargesCollectDestinationValue = value;
            }
        }

        /// <summary>
        /// A plain flag that starts false, and setting it raises no change notification because
        /// Customer does not implement INotifyPropertyChanged.
        /// </summary>
        [ReadOnly(false)]
        [Visible(true)]
        [DisplayName("Enviar SMS")]
        public bool SendSms
        {
            get
            {
                return sendSms;
            }
            set
            {
                sendSms = value;
            }
        }

        [Visible(true)]
        [DisplayName("Predict")]
        [ReadOnly(false)]
        public bool SendPredict
        {
            get
            {
                return sendPredict;
            }
            set
            {
                sendPredict = value;
            }
        }
    }
}
