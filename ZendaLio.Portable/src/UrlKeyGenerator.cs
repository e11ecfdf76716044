using System;
using System.Text.RegularExpressions;
using Flurl;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Used to force updates to blob caches
    /// </summary>
    public class UrlKeyGenerator : IUrlKeyGenerator
    {
        /// <summary>
        /// The cache version - change this value following an app update to invalidate caches
        /// </summary>
        static string CacheBustingVersion = "12.0";

        // extract the relevant parts of a URL for cache key generation
        string UrlStringToUriPathAndQuery(string url)
        {
            Uri parsed;
            // coerce to a Uri, workaround for when the string doesn't start with a URI schema
            Uri.TryCreate(url, UriKind.Absolute, out parsed);

            // if couldn't parse as valid URI, fallback to some hax
            if (parsed == null)
                parsed = new Uri("file://" + url);

            return Uri.UnescapeDataString(parsed.PathAndQuery);
        }

        public string UrlToKey(string url)
        {
            // Null and empty urls share the literal key "null".
            if (string.IsNullOrEmpty(url))
            {
                return "null";
            }

            // Add a parameter to force a new value when saved to blob cache
            url = url.SetQueryParam("cache_busting_version", CacheBustingVersion);

            // remove the "access token" that expires often
            url = url.RemoveQueryParam("access_token");

            // return only the path and querystring values - otherwise cache busting query param will be stripped
            url = UrlStringToUriPathAndQuery(url);

            return url;
        }

        public Regex PatternForPagesOfItem(string itemKey)
        {
            if (string.IsNullOrEmpty(itemKey))
                throw new ArgumentException("itemKey is required");

            // Paging and language parameters are dropped so every page and language of an item
            // reduces to one base key.
            var castItemKey = (string)itemKey.RemoveQueryParams("skip", "top", "language");

            // Matches the base key alone or followed by a query string. For example, "/api/items"
            // matches "/api/items?skip=20" but not "/api/items/5".
            return new Regex("^" + Regex.Escape(castItemKey.Split('?')[0]) + "(\\z|\\?)");
        }
    }
}
