/*
 * One content search hit as an immutable record: its content type, address, language tag, title,
 * publish time, featured image, and the Match and FoundIn details for the hit.
 */
using System;
using Newtonsoft.Json;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Models.Search
{
    public record ContentSearchResult
    {
        public ContentType ContentType { get; init; }
        public string ContentUrl { get; init; }
        public string IetfLanguageTag { get; init; }
        public string Title { get; init; }
        public DateTimeOffset PublishDate { get; init; }
        public Image FeaturedImage { get; init; }
        public Matching.Match Match { get; init; }
        public FoundInLocation.FoundIn FoundIn { get; init; }
    }
}
