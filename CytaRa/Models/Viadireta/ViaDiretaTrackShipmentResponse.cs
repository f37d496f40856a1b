/*
 * Has the same shape as VaspTrackShipmentResponse: string-only fields read by property name, dates
 * kept unparsed.
 */
namespace CytaRa.Models.Viadireta
{
    public class ViaDiretaTrackShipmentResponse
    {
        public string Cod { get; set; }
        public string Estado { get; set; }
        public string DataEstado { get; set; }
        public string DataRetorno { get; set; }
        public string DataDevolucao { get; set; }
        public string DataServico { get; set; }
    }
}
