/*
 * Turns an HTTP content response into string cache entries. The raw body is stored under the
 * request key. If the body is a ListContent, each non-list item's own JSON is also stored under a
 * key built from its URL plus the request's language. If the list key was already cached, the
 * cached page keys matching the generator's pattern for it are invalidated first. The stored
 * strings are deserialized back to Content for callers, and GetObject turns any read failure into
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Flurl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public class ContentResponseCacheService : IResponseCacheService<Content>
    {
        private readonly ILocalise _localise;

        public ContentResponseCacheService(ILocalise localise)
        {
            _localise = localise;
        }

        public async Task<IDictionary<string, CacheContent<Content>>> UpdateCache(HttpResponseMessage response,
            string key,
            IUrlKeyGenerator keyGenerator,
            ICacheService cache)
        {
            // The body is read once and reused for the stored entry, the typed object and the
            // JObject view of its items.
            var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            var dict = new Dictionary<string, CacheContent<string>>
            {
                {key, new CacheContent<string>
                {
                    Content = json,
                    DateModified = response.Content.Headers.LastModified,
                    Expires = response.Content.Headers.Expires
                }}
            };

            var obj = JsonConvert.DeserializeObject<Content>(json);
            // listContent is null when the result is not a ListContent, and then only the entry
            // under key is stored.
            var listContent = obj as ListContent;

            // Taken from the request key so item keys carry the same language; for example, a key
            // with language=fr gives item URLs with language=fr.
            var lang = GetLanguageParameterFromKey(key);

            // If we are returning a list of pages, clear the cache and put the new results in.
            if (listContent != null)
            {
                var exists = false;

                // GetObject serves only as an existence check here: any read failure arrives as
                // KeyNotFoundException and leaves exists false.
                try
                {
                    await GetObject(cache, key);
                    exists = true;
                }
                catch (KeyNotFoundException)
                { }

                if (exists)
                {
                    // Every cache key is loaded and filtered by the generator's regex for pages of
                    // this key, so the cost grows with the cache size.
                    var allKeys = (await cache.GetAllKeys()).ToList();
                    var pagesRegex = keyGenerator.PatternForPagesOfItem(key);
                    var keysForPages = allKeys.Where(k => pagesRegex.IsMatch(k)).ToList();
                    if (keysForPages.Any())
                    {
                        await cache.InvalidateObjects<CacheContent<string>>(keysForPages);
                    }
                }
            }

            //Now for each search result (if this is a searchResults), add them to the cache
            if (listContent?.Items != null)
            {
                // Typed items are paired with rawJson["items"] by index, so both must have the
                // same order and length; each item's original JSON is stored, not a re-serialized
                // model.
                var rawJson = JsonConvert.DeserializeObject<JObject>(json);

                for (int i = 0; i < listContent.Items.Count; i++)
                {
                    var item = listContent.Items[i];
                    var singleContent = rawJson["items"][i];

                    // Don't add list content to the cache.
                    if (item is ListContent)
                        continue;

                    // The language is set on the item URL first, and the generator then maps that
                    // URL to its cache key.
                    var deepKey = AppendLanguageParameterToKey(item.ContentUrl, lang);
                    deepKey = keyGenerator.UrlToKey(deepKey);

                    // Dictionary.Add throws if two items map to the same key or an item maps to
                    // the request key; each item keeps its own TimeStamp but shares the response's
                    // Expires.
                    dict.Add(deepKey, new CacheContent<string>
                    {
                        Content = JsonConvert.SerializeObject(singleContent),
                        DateModified = item.TimeStamp,
                        Expires = response.Content.Headers.Expires
                    });
                }
            }

            // Save the item's cache to the cache
            await cache.InsertObjects(dict);

            // Each stored string is deserialized again, so callers get typed Content for the
            // request key and for every item key.
            return dict
                .Select(kvp => new KeyValuePair<string, CacheContent<Content>>(kvp.Key, new CacheContent<Content>
                {
                    Content = JsonConvert.DeserializeObject<Content>(kvp.Value.Content),
                    DateModified = kvp.Value.DateModified,
                    Expires = kvp.Value.Expires
                }))
                .ToDictionary(x => x.Key, x => x.Value);
        }

        private Url AppendLanguageParameterToKey(Url key, string language)
        {
            return key.SetQueryParam("language", language);
        }
        
        private string GetLanguageParameterFromKey(string key)
        {
            var url = new Url(key);
            return url.QueryParams.FirstOrDefault("language")?.ToString();
        }        

        public async Task<CacheContent<Content>> GetObject(ICacheService cache, string key)
        {
            try
            {
                var cacheItem = await cache.GetObject<CacheContent<string>>(key);
                return new CacheContent<Content>
                {
                    DateModified = cacheItem.DateModified,
                    Expires = cacheItem.Expires,
                    Content = JsonConvert.DeserializeObject<Content>(cacheItem.Content),
                };
            }
            catch (System.Exception ex)
            {
                // The original exception is kept as the inner exception, and UpdateCache's
                // existence check relies on this single exception type.
                throw new KeyNotFoundException(key, ex);
            }            
        }
    }
}
