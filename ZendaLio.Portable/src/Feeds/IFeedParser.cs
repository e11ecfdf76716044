/*
 * Turns a whole feed, passed as one string, into a List of WebContent; the signature fixes neither
 * the feed format nor how bad input surfaces.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Polly;
using Polly.CircuitBreaker;
using Polly.Retry;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Feeds
{
    public interface IFeedParser
    {
        List<WebContent> Parse(string feed);
    }
}
