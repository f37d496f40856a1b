/*
 * Maps a JSON login reply with Newtonsoft: an envelope with a status code and a message wraps a
 * nested Result that holds the token type, its lifetime, the access token and the refresh token.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.DPDRest.Auth
{
    public class Result
    {
        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    public class AuthResponse
    {
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("result")]
        public Result Result { get; set; }
    }
}
