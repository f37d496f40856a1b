/*
 * Reply to a Torrestir authentication call, carrying a message, a token and the role name and
 * value.
 */
using Newtonsoft.Json;

namespace CytaRa.Models.Torrestir.Auth
{
    public class AuthResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("authRoleName")]
        public string AuthRoleName { get; set; }

        [JsonProperty("authRoleValue")]
        public string AuthRoleValue { get; set; }
    }
}
