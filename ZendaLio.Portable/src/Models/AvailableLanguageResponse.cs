/*
 * Record holding available language codes; the list starts as a new SequenceEqualityList and can
 * be replaced only during object initialization.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Models;

public record AvailableLanguageResponse
{
    private readonly IList<LanguageCode> _languages;

    public AvailableLanguageResponse()
    {
        _languages = new SequenceEqualityList<LanguageCode>();
    }

    public IList<LanguageCode> Languages
    {
        get => _languages;
        init => _languages = value;
    }
}
