/*
 * Holds the fields of one shipment-creation request. None of them carry attributes, so the
 * serializer uses the property names as written, keeping EMAIL and Material_Recolha in their exact
 * casing. The class does no checking, so any required formats are up to the code that fills it.
 */
namespace CytaRa.Models.Viadireta
{
    public class ViaDiretaCreateShipment
    {
        public string NumConta { get; set; }

        public string NumServico { get; set; }

        /// <summary>
        /// A string rather than a DateTime, so the date format is whatever the caller writes.
        /// </summary>
        public string DataServico { get; set; }

        public string Nome { get; set; }

        public string Morada { get; set; }

        public string CodPost { get; set; }

        public string LocPost { get; set; }

        public string EMAIL { get; set; }

        public string Contacto { get; set; }

        public string Telefone { get; set; }

        public string Pais { get; set; }

        public int NumVolumes { get; set; }

        /// <summary>
        /// Peso and Valor are single-precision floats, so values such as 0.1 are stored only
        /// approximately.
        /// </summary>
        public float Peso { get; set; }

        public float Valor { get; set; }

        public string SlotHoraria { get; set; }

        public string TipoServico { get; set; }

        public string Material_Recolha { get; set; }

        public string Material_Entrega { get; set; }

        public string Observacoes { get; set; }

        public string Referencia { get; set; }
    }
}
