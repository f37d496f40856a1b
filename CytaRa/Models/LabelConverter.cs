/*
 * Writes a list of Label objects as one JSON array. Each label's GS1Fields name/value pairs are
 * added as extra properties on that label's object, and date-like values are rewritten as yyMMdd.
 * Reading is switched off.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace CytaRa.Models
{
    public class LabelConverter : JsonConverter<List<Label>>
    {
        const string _shipStandardDate = "yyMMdd";
        public LabelConverter()
        {
        }

        public override void WriteJson(JsonWriter writer, List<Label> value, JsonSerializer serializer)
        {
            JArray jObjectLabelCompressed = new JArray();
            foreach (Label label in value)
            {
                JObject jObjectLabel = JObject.FromObject(label);
                for (int i = 0; i < label.GS1Fields.Count; i++)
                {
                    string value_ = label.GS1Fields[i].Value;
                    // The number check runs first so that numeric text such as 10.5 stays as
                    // written. Only non-numeric text that parses as a date under the current
                    // culture is reformatted.
                    if (!double.TryParse(value_, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _) && DateTime.TryParse(value_, out DateTime date))
                    {
                        value_ = date.ToString(_shipStandardDate);
                    }
                    else
                    {
                        value_ = label.GS1Fields[i].Value;
                    }
                    // JObject.Add throws if a field name repeats a Label property or an earlier
                    // field on the same label.
                    jObjectLabel.Add(new JProperty(label.GS1Fields[i].Name, value_));
                }
                jObjectLabelCompressed.Add(jObjectLabel);
            }
            jObjectLabelCompressed.WriteTo(writer);
        }

        public override bool CanRead => false;

        public override List<Label> ReadJson(JsonReader reader, Type objectType, List<Label> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
