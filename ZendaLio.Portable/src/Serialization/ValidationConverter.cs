/*
 * Creates a FormValidation subclass from the validationType field. It reads the "value" field in a
 * shape that depends on that type: a boolean string, a long string, or a list of file types. The
 * error message is read once and set on whichever object is returned.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Serialization
{
    public class ValidationConverter : TypedCreationConverter<FormValidation>
    {
        public override FormValidation Create(Type objectType, JObject jObject)
        {
            var type = jObject.GetValue("validationType", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            var errorMessage = jObject.GetValue("errorMessage", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            if (Enum.TryParse(type, true, out ValidationType validationType))
            {
                switch (validationType)
                {
                    case ValidationType.Required:
                        var value = jObject.GetValue("value", StringComparison.OrdinalIgnoreCase)?.Value<string>();
                        // A missing, empty or unparsable value gives false. For example, "True"
                        // gives true, while "yes" gives false.
                        var boolValue = !string.IsNullOrEmpty(value)
                            ? bool.TryParse(value, out bool v) ? v : false
                            : false;
                        return new RequiredValidation(boolValue)
                        {
                            ErrorMessage = errorMessage,
                        };
                    case ValidationType.MaxFileSize:
                        var maxValue = jObject.GetValue("value", StringComparison.OrdinalIgnoreCase)?.Value<string>();
                        // Uses the same fallback as above, with 0. For example, "1048576" gives
                        // 1048576, and "1MB" gives 0.
                        var maxValueLong = !string.IsNullOrEmpty(maxValue)
                            ? long.TryParse(maxValue, out long mv) ? mv : 0
                            : 0;
                        return new MaxFileSizeValidation(maxValueLong)
                        {
                            ErrorMessage = errorMessage,
                        };
                    case ValidationType.AcceptedFileType:
                        // This lookup is case-sensitive, unlike the other reads. A missing value
                        // yields an empty list.
                        var fileTypes = jObject.GetValue("value")?.ToObject<IEnumerable<string>>();
                        return new AcceptedFileTypeValidation(fileTypes ?? new List<string>())
                        {
                            ErrorMessage = errorMessage,
                        };
                    default:
                        // A type that parses but has no case here throws, just as a type that
                        // fails to parse throws below.
                        throw new NotImplementedException();
                }
            }
            throw new NotImplementedException();
        }
    }
}
