/*
 * Builds a form element from JSON by reading every shared field up front, then choosing the
 * concrete class from "type" and passing each constructor only the fields it takes. The
 * "defaultValue" field is read once as text and also parsed as an integer. Text-based elements
 * receive the raw string, media elements use the integer as a file count, and the single-option
 * element uses it as the selected value. Nested validations, rules, options and caption are
 * converted with ToObject. Afterwards the base converter populates the remaining properties from
 * the same JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.FormElements;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Serialization
{
    public class FormElementCreationConverter : TypedCreationConverter<FormElement>
    {
        public override FormElement Create(Type objectType, JObject jObject)
        {
            var type = jObject.GetValue("type", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            var placeholder = jObject.GetValue("placeholder", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            var title = jObject.GetValue("title", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            var department = jObject.GetValue("department", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            var id = jObject.GetValue("id", StringComparison.OrdinalIgnoreCase)?.Value<int>() ?? 0;
            var defaultValueId = jObject.GetValue("defaultValue", StringComparison.OrdinalIgnoreCase)?.Value<string>();
            // For example, "5" gives 5, while "abc", an empty string or a missing field give null.
            var defaultValue = int.TryParse(defaultValueId, out var parsedDefault) ? parsedDefault : (int?)null;
            var validation = jObject.GetValue("validationList", StringComparison.OrdinalIgnoreCase)?.ToObject<IEnumerable<FormValidation>>();
            var rules = jObject.GetValue("rules", StringComparison.OrdinalIgnoreCase)?.ToObject<IEnumerable<Rule>>();
            var options = jObject.GetValue("options", StringComparison.OrdinalIgnoreCase)?.ToObject<IEnumerable<Option>>();
            var optionSets = jObject.GetValue("optionSets", StringComparison.OrdinalIgnoreCase)?.ToObject<IEnumerable<OptionSet>>();
            var caption = jObject.GetValue("caption", StringComparison.OrdinalIgnoreCase)?.ToObject<Caption>();
            if (Enum.TryParse(type, true, out FormElementType elementType))
            {
                switch (elementType)
                {
                    case FormElementType.Textarea:
                        return new TextAreaElement(id, title, placeholder, defaultValueId, validation, rules);
                    case FormElementType.Dropdown:
                        return new DropdownElement(id, title, placeholder, optionSets, defaultValueId, validation, rules);
                    case FormElementType.TextEntry:
                        return new TextEntryElement(id, title, placeholder, defaultValueId, validation, rules);
                    case FormElementType.OrgUserSearch:
                        return new OrgUserSearchElement(id, department, title, placeholder, defaultValueId, validation, rules);
                    case FormElementType.OrgTeamSearch:
                        return new OrgTeamSearchElement(id, department, title, placeholder, defaultValueId, validation, rules);
                    case FormElementType.Checkbox:
                        return new CheckboxElement(id, title, placeholder, defaultValueId, validation, rules);
                    case FormElementType.Photos:
                        // MaxFileCount falls back to 0 when defaultValue was not an integer. For
                        // example, "3" sets it to 3.
                        return new PhotoElement(id, title, placeholder, caption, validation, rules) { MaxFileCount = defaultValue ?? 0 };
                    case FormElementType.Videos:
                        return new VideoElement(id, title, placeholder, caption, validation, rules) { MaxFileCount = defaultValue ?? 0 };
                    case FormElementType.Files:
                        // Unlike photos and videos, files get null where the caption would go, so
                        // any caption in the JSON is not passed to the constructor.
                        return new FileElement(id, title, placeholder, null, validation, rules) { MaxFileCount = defaultValue ?? 0 };
                    case FormElementType.SingleOption:
                        // Options are copied into an array, or passed as null when absent. The
                        // parsed integer, not the raw string, is passed as the default.
                        return new SingleOptionElement(id, title, options?.ToArray(), defaultValue, validation, rules);
                }
            }
            // Unparsable or unhandled types throw out of ReadJson, because the base converter
            // calls Create outside its try block.
            throw new NotImplementedException();
        }
    }
}
