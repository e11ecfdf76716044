/*
 * Runs an OAuth implicit-grant login in the platform web authenticator and turns its result into
 * the app's access token and numeric user id.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Authentication;

namespace ZendaLio.Forms.Services
{
	public class OAuthService : IOAuthService
	{
        ICacheService cacheService;
        IInsightsService insightsService;

        public ICacheService CacheService {
            get { return cacheService; }
            set { cacheService = value; }
        }

        public IInsightsService InsightsService {
            get { return insightsService; }
            set { insightsService = value; }
        }

        public async Task<AuthenticationInfo> ImplicitGrantLogin(Uri authorizeUrl, Uri redirectUrl)
        {
			// must be done on main thread
			return await Device.InvokeOnMainThreadAsync(async () =>
			{
                var authResult = await WebAuthenticator.AuthenticateAsync(authorizeUrl, redirectUrl);

				// A null result maps to null; otherwise a missing user_id key throws from the
				// lookup and non-numeric text throws from Convert.ToInt32.
				return authResult == null ? null : new AuthenticationInfo
				{
					Token = authResult.AccessToken,
					UserId = Convert.ToInt32(authResult.Properties["user_id"])
				};
			});
		}
	}
}
