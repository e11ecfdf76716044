/*
 * Reads enum values the way the Json.NET StringEnumConverter does. When the base converter rejects
 * a value, it substitutes a configured default member instead.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZendaLio.Portable.Serialization
{
    public class DefaultUnknownEnumConverter : StringEnumConverter
    {
        /// <summary>
        /// Underlying integer of the fallback member. It stays 0 when the parameterless constructor
        /// is used.
        /// </summary>
        private readonly int _defaultValue;

        public DefaultUnknownEnumConverter(int defaultValue)
        {
            _defaultValue = defaultValue;
        }

        public DefaultUnknownEnumConverter()
            : base()
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object result;

            try
            {
                result = base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch
            {
                // Formats the integer as text so that Enum.Parse reads it as a numeric value. For
                // example, a default of 2 parses "2" into the member whose value is 2.
                result = Enum.Parse(objectType, $"{_defaultValue}");
            }

            return result;
        }

        public override bool CanConvert(Type objectType)
        {
            // Claims only those enum types in which the default value is a defined member.
            return base.CanConvert(objectType) && objectType.GetTypeInfo().IsEnum && Enum.IsDefined(objectType, _defaultValue);
        }
    }
}
