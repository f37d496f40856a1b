/*
 * Maps the UPS error reply, a lower-case {"response": {"errors": [...]}} shape, onto
 * ShipmentResponseError; each Error carries a code and message, and one reply may hold several.
 */
using System.Collections.Generic;
using JsonPropertyAttribute = Newtonsoft.Json.JsonPropertyAttribute;

#pragma warning disable 1591

namespace CytaRa.Models.UPS.ShipmentResponseError
{
    public class Response
    {
        [JsonProperty("errors")]
        public List<Error> Errors;
    }

    public class Error
    {
        [JsonProperty("code")]
        public string Code;

        [JsonProperty("message")]
        public string Message;
    }

    public class ShipmentResponseError
    {
        [JsonProperty("response")]
        public Response Response;
    }
}
