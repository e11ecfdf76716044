/*
 * Chooses one of four occurrence classes from the OccurrenceType field, then lets the base
 * converter fill the instance from the same JSON.
 */
using System;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Planner.Occurrences;

namespace ZendaLio.Portable.Serialization
{
    public class OccurrenceResourceCreationConverter : TypedCreationConverter<IOccurrence>
    {
        public override IOccurrence Create(Type objectType, JObject jObject)
        {
            // Matching ignores case and also accepts numeric strings, so "allday" and "AllDay"
            // both select AllDayOccurrence.
            if (Enum.TryParse(jObject.GetValue("OccurrenceType", StringComparison.OrdinalIgnoreCase).Value<string>(), true, out OccurrenceType type))
            {
                switch (type)
                {
                    case OccurrenceType.StartEnd:
                        return new StartEndOccurrence();
                    case OccurrenceType.AllDay:
                        return new AllDayOccurrence();
                    case OccurrenceType.StartEndConfigurable:
                        return new StartEndConfigurableOccurrence();
                    case OccurrenceType.AllDayConfigurable:
                        return new AllDayConfigurableOccurrence();
                }
            }

            // Any other value, including a numeric string with no case above, throws out of the
            // deserialization call.
            throw new NotImplementedException();
        }
    }
}
