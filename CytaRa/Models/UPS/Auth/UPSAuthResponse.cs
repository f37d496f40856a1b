/*
 * Receives the UPS token reply through Newtonsoft.Json, mapping its snake_case keys onto fields;
 * every value, expires_in included, is kept as a string, so callers parse numbers themselves.
 */
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;

namespace CytaRa.Models.UPS.Auth
{
    public class UPSAuthResponse
    {
        [JsonProperty("token_type")]
        public string TokenType;

        [JsonProperty("issued_at")]
        public string IssuedAt;

        [JsonProperty("client_id")]
        public string ClientId;

        [JsonProperty("access_token")]
        public string AccessToken;

        [JsonProperty("expires_in")]
        public string ExpiresIn;

        [JsonProperty("status")]
        public string Status;
    }

}
