/*
 * Immutable content search request holding query text, filter values, optional Skip/Top paging and
 * an app Guid; record equality compares FilterOptionValues through that list type's own Equals.
 */
using System;
using Newtonsoft.Json;
using Flurl;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.Models.Search
{
    public record ContentSearchRequest
    {
        public string Query { get; init; }
        public SequenceEqualityList<IFilterOptionValue> FilterOptionValues { get; init; } = new SequenceEqualityList<IFilterOptionValue>();
        public int? Skip { get; init; }
        public int? Top { get; init; }
        public Guid AppGuid { get; init; }
    }
}
