/*
 * Parameters for fetching one content URL, with optional Top and Skip paging counts and an
 * optional language tag override.
 */
using System.Net.Http;

namespace ZendaLio.Portable.Models
{
    public record GetContentRequest
    {
        public string ContentUrl { get; init; }
        public int? Top { get; init; }
        public int? Skip { get; init; }
        public string IetfLanguageTagOverride { get; set; }
    }
}
