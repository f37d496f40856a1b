/*
 * Json.NET converter attached to Label.GS1Fields: its write method emits no tokens, and reading is
 * switched off.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CytaRa.Models
{
    public class GS1FieldsConverter : JsonConverter<List<GS1Fields>>
    {
        public GS1FieldsConverter()
        {
        }

        public override void WriteJson(JsonWriter writer, List<GS1Fields> value, JsonSerializer serializer)
        {

        }

        /// <summary>
        /// With CanRead false, Json.NET never routes deserialization here, so the throw below is
        /// not reached through the serializer.
        /// </summary>
        public override bool CanRead => false;

        public override List<GS1Fields> ReadJson(JsonReader reader, Type objectType, List<GS1Fields> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
