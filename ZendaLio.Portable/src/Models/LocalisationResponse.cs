/*
 * Localised strings returned from the service, keyed by text identifier.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class LocalisationResponse
    {
        public Dictionary<string, string> LanguageDictionary { get; set; }
    }
}
