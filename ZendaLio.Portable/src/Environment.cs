/*
 * Base for each backend environment: subclasses supply the key and the service addresses, and
 * shared helpers derive the external-login redirect and flag web pages with hidenav.
 */
using Flurl;

namespace ZendaLio.Portable
{
    public abstract class Environment
    {
        public abstract EnvironmentKey Key { get; }
        public abstract string TabApiUrl { get; }
        public abstract string LockerApiUrl { get; }
        public abstract string AnalyticsApiUrl { get; }
        public abstract string ForgotPasswordUrl { get; }
        public abstract string RegisterUrl { get; }
        /// <summary>
        /// Trailing slashes are trimmed first, so a root ending in a slash gets exactly one before
        /// api/account/authresult.
        /// </summary>
        public string TabExternalLoginRedirectUrl { get => $"{TabApiUrl.TrimEnd('/')}/api/account/authresult"; }

        /// <summary>
        /// Null or empty input comes back as is. Any exception while parsing or setting the query
        /// also returns the input unchanged, so this never throws.
        /// </summary>
        protected static string AppendHideNav(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return url;
                }

                var newUrl = new Url(url);
                newUrl.SetQueryParam("hidenav", "true");
                return newUrl;
            }
            catch
            {
                return url;
            }
        }
    }
}
