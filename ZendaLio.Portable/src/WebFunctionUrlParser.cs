using System;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Reads and builds the URLs by which web content calls lorbedor: native://{key}?value={value},
    /// the key as ToKeyString gives it. Any other URL is an ordinary link (Normal).
    /// </summary>
    public class WebFunctionUrlParser : IWebFunctionUrlParser
    {
        private const string Scheme = "native";

        public Uri GetUri(WebFunctionKey key, string value = null)
        {
            var uri = $"{Scheme}://{key.ToKeyString()}";
            return new Uri(value == null ? uri : $"{uri}?value={Uri.EscapeDataString(value)}");
        }

        public string GetValue(Uri uri)
        {
            if (!IsWebFunctionUrl(uri) || !uri.Query.StartsWith("?value="))
            {
                return null;
            }

            return Uri.UnescapeDataString(uri.Query.Substring("?value=".Length));
        }

        public WebFunctionKey GetWebFunction(Uri uri)
        {
            if (!IsWebFunctionUrl(uri))
            {
                return WebFunctionKey.Normal;
            }

            foreach (WebFunctionKey key in Enum.GetValues(typeof(WebFunctionKey)))
            {
                if (key.ToKeyString() == uri.Host)
                {
                    return key;
                }
            }

            return WebFunctionKey.Unknown;
        }

        public bool IsWebFunctionUrl(Uri uri)
        {
            return uri.IsAbsoluteUri && uri.Scheme == Scheme;
        }
    }
}
