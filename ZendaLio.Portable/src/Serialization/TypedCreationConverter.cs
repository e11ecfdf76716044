using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace ZendaLio.Portable.Serialization
{
    /// <summary>
    /// Typed creation converter.
    /// Don't override the <see cref="ReadJson(Newtonsoft.Json.JsonReader, Type, object, Newtonsoft.Json.JsonSerializer)" />
    /// method.
    /// Override the <see cref="Create(Type, Newtonsoft.Json.Linq.JObject)" /> method instead.
    /// </summary>
    /// <typeparam name="T">Type of serializable class</typeparam>
    public abstract class TypedCreationConverter<T> : CustomCreationConverter<T>
    {
        /// <summary>
        /// Builds the concrete instance from the loaded object; ReadJson then fills in its
        /// properties.
        /// </summary>
        public abstract T Create(Type objectType, JObject jObject);

        /// <summary>
        /// Throws because creation needs the JSON to pick a subtype.
        /// </summary>
        public override T Create(Type objectType)
        {
            throw new NotImplementedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jObject = JObject.Load(reader);

            // Serialising the object here has no effect, as the result is discarded.
            jObject.ToString();

            T instance = Create(objectType, jObject);

            try
            {
                // Populates from a fresh reader over the loaded object, since the original reader
                // has already moved past it.
                serializer.Populate(jObject.CreateReader(), instance);
            }
            catch (Exception e)
            {
                // A failed populate is only written to the console, and the partly filled instance
                // is still returned.
                Console.WriteLine(e);
            }

            return instance;
        }
    }
}
