/*
 * Configures Glide image requests to send HTTP headers: an Authorization header whose value a lazy
 * factory produces when the request is made, plus client-version and api-version headers when
 * their values are non-empty. The version values sit in static fields that are filled once, when
 * the class is first used.
 */
using Android.Content;
using Bumptech.Glide.Load.Model;
using Java.Lang;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;

namespace Platform.Library.Droid.Glidex {
    public static class GlidexExtensions{
        /// <summary>
        /// Resolved during type initialization, so IAppInfoService must already be registered in
        /// the container before the first LoadWithHeaders call.
        /// </summary>
        private static readonly IAppInfoService _appInfoService = Container.Instance.Retrieve<IAppInfoService>();   
        private static readonly string _appVersion = _appInfoService.VersionName;    
        private static readonly string _apiVersion = "12.0";    
        public static Bumptech.Glide.RequestBuilder LoadWithHeaders(this Bumptech.Glide.RequestBuilder request, string source)
        {
            var headerBuilder = new LazyHeaders.Builder()
                    .SetHeader("Authorization", new AuthorizationLazyHeaderFactory());

            if (!string.IsNullOrEmpty(_appVersion))
            {
                headerBuilder.SetHeader("Client-Version", _appVersion);
            }    
            if (!string.IsNullOrEmpty(_apiVersion))
            {
                headerBuilder.SetHeader("api-version", _apiVersion);
            }
    
            return request.Load(new GlideUrl(source, headerBuilder.Build()));
        }
        private class AuthorizationLazyHeaderFactory : Object, ILazyHeaderFactory
			{
				public string BuildHeader()
				{
					// The token is looked up on every call, so each request gets the token the
					// in-memory cache holds when its header is built; a blank token yields null.
					var container = Container.Instance;
					var cacheContext = container.Retrieve<ICacheContext>();
					var token = cacheContext.InMemoryCache.Get("Token");

					if (!string.IsNullOrWhiteSpace(token))
						return "Bearer " + token;

					return null;
				}
			}
    }
    

}
