using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Serialization
{
    /// <summary>
    /// Reads an enum from either its name or its number and never throws on unknown input, falling
    /// back to the first declared name.
    /// </summary>
    public class DefaultFallbackEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.GetTypeInfo().IsEnum;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var names = Enum.GetNames(objectType);
            if (reader.TokenType == JsonToken.String)
            {
                // We have a string value, use the Enum.Parse method.
                var enumText = reader.Value.ToString();
                if (!string.IsNullOrEmpty(enumText))
                {
                    // Matches names ignoring case, so "red" finds Red; numeric strings such as "3"
                    // find no name and fall through to the fallback.
                    var matchingValue = names.Where(n => string.Equals(n, enumText, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (matchingValue != null)
                        return Enum.Parse(objectType, matchingValue);
                }
            }
            else if (reader.TokenType == JsonToken.Integer)
            {
                // We have an integer value, we need to match it with the enum value.
                var enumValue = Convert.ToInt32(reader.Value);
                // The cast to int[] only holds for enums with an int underlying type; other
                // underlying types throw here.
                var enumValues = (int[])Enum.GetValues(objectType);
                if (enumValues.Contains(enumValue))
                    return Enum.Parse(objectType, enumValue.ToString());
            }

            // We do not have a fallback, so we use the first value in the enum.
            return Enum.Parse(objectType, names.First());
        }

        /// <summary>
        /// Writes the camel-cased name, so values round-trip through the case-insensitive name
        /// match in ReadJson.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString().ToCamelCase());
        }
    }
}
