/*
 * Extends CarrierSettings with credentials, an account ID and a BearerToken that can hold an
 * issued token.
 */
namespace CytaRa.Models.Viadireta
{
    public class ViaDiretaAuth : CarrierSettings
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string AccountID { get; set; }

        public string BearerToken { get; set; }
    }
}
