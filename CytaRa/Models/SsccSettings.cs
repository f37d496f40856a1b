/*
 * Plain data models for SSCC configuration and shipment (expedition) records, with no behaviour
 * beyond default values. SsccSettings groups one SsccAuthentication, a list of SsccAccount entries
 * and dynamic columns. Expedition and ExpeditionApi both build a shipment from a LoadingUnloading
 * address, a Package, a Delivery and a reference string, and use Newtonsoft.Json attributes for
 * their JSON names. Expedition also carries a carrier and dynamic columns, which ExpeditionApi
 * lacks.
 */
using CytaRa.Interfaces;
using System;
using System.Collections.Generic;

namespace CytaRa.Models
{
    public class SsccSettings
    {
        public SsccSettings()
        {

        }

        /// <summary>
        /// Each member starts as an empty object or list rather than null, so a new instance can be
        /// filled without null checks.
        /// </summary>
        public SsccAuthentication Authentications { get; set; } = new SsccAuthentication();
        public List<SsccAccount> Accounts { get; set; } = new List<SsccAccount>();
        public List<DynamicColumn> DynamicColumns { get; set; } = new List<DynamicColumn>();

        public bool UseListLabelV2Parameters { get; set; }
    }

    public class SsccAuthentication: ICarrierAuthentication
    {
        public SsccAuthentication()
        {

        }

        public string SSCCPrefix { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// UseSsccWizard starts as true, while SsccWizardMandatory and Active start as false.
        /// Newtonsoft.Json runs the constructor before it reads members, so a JSON payload that
        /// omits a member keeps these starting values.
        /// </summary>
        public bool UseSsccWizard { get; set; } = true;
        public bool SsccWizardMandatory { get; set; }

        public string ItemID { get; set; }

        /// <summary>
        /// Both lists start empty, not null, so callers can add to them or enumerate them right
        /// away.
        /// </summary>
        public List<double> CustomerIDs { get; set; } = new List<double>();
        public List<string> TransDocs { get; set; } = new List<string>();

        public string CustomsDeclarationID { get; set; }
    }
    public class SsccAccount
    {
        public SsccAccount()
        {

        }
        
        public int WorkstationID { get; set; }
        public int HardwareID { get; set; }
        public string ModelMono { get; set; }
        public string ModelMista { get; set; }

    }
    /// <summary>
    /// Has the same JSON-named members as Expedition but no Carrier or DynamicColumns.
    /// </summary>
    public class ExpeditionApi
    {

        public ExpeditionApi()
        {

        }

        /// <summary>
        /// Each explicit JsonProperty name equals its C# property name, so renaming a property does
        /// not change the JSON key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Unloading")]
        public LoadingUnloading Unloading { get; set; }

        [Newtonsoft.Json.JsonProperty("Package")]
        public CytaRa.Models.Package Package { get; set; }

        [Newtonsoft.Json.JsonProperty("Delivery")]
        public CytaRa.Models.Delivery Delivery { get; set; }

        [Newtonsoft.Json.JsonProperty("Reference")]
        public string Reference { get; set; }

        public List<string> Attachments { get; set; } = new List<string>();
    }

    public class Expedition
    {
        public Expedition()
        {
        }

        [Newtonsoft.Json.JsonProperty("Unloading")]
        public LoadingUnloading Unloading { get; set; }

        [Newtonsoft.Json.JsonProperty("Package")]
        public CytaRa.Models.Package Package { get; set; }

        [Newtonsoft.Json.JsonProperty("Delivery")]
        public CytaRa.Models.Delivery Delivery { get; set; }

        [Newtonsoft.Json.JsonProperty("Reference")]
        public string Reference { get; set; }

        /// <summary>
        /// Typed as the IProvider interface, so the actual carrier type depends on whatever value
        /// is assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Carrier")]
        public CytaRa.Interfaces.IProvider Carrier { get; set; }

        public List<string> Attachments { get; set; } = new List<string>();

        /// <summary>
        /// This property has no initializer, so it is null until it is assigned, unlike Attachments
        /// and SsccSettings.DynamicColumns.
        /// </summary>
        public List<DynamicColumn> DynamicColumns { get; set; }
    }

    public class Delivery
    {
        public Delivery()
        {

        }

        [Newtonsoft.Json.JsonProperty("Type")]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonProperty("PackagingType")]
        public string PackagingType { get; set; }

        [Newtonsoft.Json.JsonProperty("PreferredDeliveryWindow")]
        public string PreferredDeliveryWindow { get; set; }

        /// <summary>
        /// CarrierID is an int, while CarrierPort and the monetary amounts are doubles.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("CarrierID")]
        public int CarrierID { get; set; }

        [Newtonsoft.Json.JsonProperty("CarrierPort")]
        public double CarrierPort { get; set; }

        [Newtonsoft.Json.JsonProperty("DocumentValue")]
        public double DocumentValue { get; set; }

        [Newtonsoft.Json.JsonProperty("TotalDocument")]
        public double TotalDocument { get; set; }

        [Newtonsoft.Json.JsonProperty("IVA")]
        public double IVA { get; set; }

        /// <summary>
        /// The flag and ChargesCollectDestinationValue are separate members, and nothing in this
        /// class checks one against the other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ChargesCollectDestination")]
        public bool ChargesCollectDestination { get; set; }

        [Newtonsoft.Json.JsonProperty("ChargesCollectDestinationValue")]
        public double ChargesCollectDestinationValue { get; set; }

        [Newtonsoft.Json.JsonProperty("SendSms")]
        public bool SendSms { get; set; }

        [Newtonsoft.Json.JsonProperty("SendPredict")]
        public bool SendPredict { get; set; }
    }

    /// <summary>
    /// Holds one party's address and contact strings, used here as Expedition.Unloading. No member
    /// has a default, so each stays null until it is set.
    /// </summary>
    public class LoadingUnloading
    {
        public LoadingUnloading()
        {
            
        }

        [Newtonsoft.Json.JsonProperty("Entity")]
        public string Entity { get; set; }

        [Newtonsoft.Json.JsonProperty("Address1")]
        public string Address1 { get; set; }

        [Newtonsoft.Json.JsonProperty("Address2")]
        public string Address2 { get; set; }

        [Newtonsoft.Json.JsonProperty("PostCode")]
        public string PostCode { get; set; }

        [Newtonsoft.Json.JsonProperty("County")]
        public string County { get; set; }

        [Newtonsoft.Json.JsonProperty("District")]
        public string District { get; set; }

        [Newtonsoft.Json.JsonProperty("Country")]
        public string Country { get; set; }       
        
        [Newtonsoft.Json.JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("MobileNumber")]
        public string MobileNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("Email")]
        public string Email { get; set; }
    }
}
