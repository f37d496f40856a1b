namespace CytaRa.Models
{
    /// <summary>
    /// Header of a pallet label: the company that ships it.
    /// </summary>
    public class CompanyInfo
    {
        public string CompanyName { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string PostalCode { get; set; }

        /// <summary>
        /// WorkstationID is a short here, while the carrier accounts hold it as an int.
        /// </summary>
        public short WorkstationID { get; set; }

        public string NIF { get; set; }

        public string LogoPicturePath { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }
    }
}
