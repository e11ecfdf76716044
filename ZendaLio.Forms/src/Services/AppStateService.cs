/*
 * Saves and restores where the user was in the app, using Application.Current.Properties under
 * three keys: a content address, an app guid and a Unix-seconds timestamp. StoreState reads the
 * bound view model of the main page or of the current navigation page to fill those keys, and
 * copies the cached token into the account store. StoreState does not call SavePropertiesAsync
 * itself. RetrieveState reads the three keys back, together with the stored token, into an
 * AppState. ClearState removes the keys, saves the properties at once and drops the token.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Forms.Services
{
    public class AppStateService : IAppStateService
    {
        /// <summary>
        /// Keeps the token and user credentials across launches; RetrieveState reads the token from
        /// it and ClearState empties it.
        /// </summary>
        private readonly IAccountStore _accountStore;

        private readonly ICacheContext _cacheContext;

        private static string _contentUrlKey;

        private static string _appGuidKey;

        private static string _lastTimeStoredKey;

        /// <summary>
        /// Key names into the app-wide Properties dictionary; StoreState, RetrieveState and
        /// ClearState must all use these same three.
        /// </summary>
        static AppStateService()
        {
            _contentUrlKey = "contentUrl";
            _appGuidKey = "appGuid";
            _lastTimeStoredKey = "lastTimeStored";
        }

        public AppStateService(IAccountStore accountStore, ICacheContext cacheContext)
        {
            _accountStore = accountStore;
            _cacheContext = cacheContext;
        }

        public async Task ClearState()
        {
            Application.Current.Properties.Remove(_contentUrlKey);
            Application.Current.Properties.Remove(_appGuidKey);
            Application.Current.Properties.Remove(_lastTimeStoredKey);
            // Written at once: the app may quit before it sleeps, which would write them.
            await Device.InvokeOnMainThreadAsync(Application.Current.SavePropertiesAsync);

            var token = await _accountStore.GetToken();
            if (token != null)
            {
                // The store is written only when a token exists, so clearing an already empty
                // store writes nothing.
                await _accountStore.SetToken(null);
            }
        }

        public async Task StoreState()
        {
            // Removing the keys first keeps the Add calls below from throwing on a key left by an
            // earlier store. It also means the early return for an unrecognised page leaves no
            // stale state behind.
            Application.Current.Properties.Remove(_contentUrlKey);
            Application.Current.Properties.Remove(_appGuidKey);
            Application.Current.Properties.Remove(_lastTimeStoredKey);

            // Tries the main page's binding context first, then the top page of a navigation
            // stack. A ContentViewModel is looked for only when neither gives an AppViewModel.
            var viewModel = Application.Current?.MainPage?.BindingContext as AppViewModel;

            if (viewModel == null)
            {
                viewModel = (Application.Current?.MainPage as NavigationPage)?.CurrentPage
                    ?.BindingContext as AppViewModel;
            }

            ContentViewModel contentViewModel = null;
            if (viewModel == null)
            {
                contentViewModel = (Application.Current?.MainPage as NavigationPage)?.CurrentPage
                    ?.BindingContext as ContentViewModel;
            }

            if (viewModel == null && contentViewModel == null)
            {
                return;
            }

            // The address falls back in this order: the extension value, then the master page's
            // app home address, then the content view model's address. If all are empty, no
            // address key is stored.
            string contentUrl = Xamarin.Forms.Application.Current.GetContentUrl();

            if (string.IsNullOrEmpty(contentUrl))
            {
                contentUrl = (Application.Current?.MainPage as AppMasterPage)?.ViewModel?.App?.HomeUrl;
            }

            if (string.IsNullOrEmpty(contentUrl))
            {
                contentUrl = contentViewModel?.ContentUrl;
            }

            if (!string.IsNullOrEmpty(contentUrl))
            {
                Application.Current.Properties.Add(_contentUrlKey, contentUrl);
            }

            // When App is null this falls back to the view model's own AppGuid; with no
            // AppViewModel both sides are null.
            string appGuid = viewModel?.App?.Guid.ToString() ?? viewModel?.AppGuid.ToString();

            // Only when no view model supplied a guid is the address parsed for one; an empty
            // parsed guid stores nothing under lorbedor key.
            if (string.IsNullOrEmpty(appGuid) && new ContentUrl(contentUrl).AppGuid != Guid.Empty)
            {
                appGuid = new ContentUrl(contentUrl).AppGuid.ToString();
            }

            if (!string.IsNullOrEmpty(appGuid))
            {
                Application.Current.Properties.Add(_appGuidKey, appGuid);
            }

            // The cached token is persisted only when user credentials are stored; without them
            // the account store is left untouched.
            var token = _cacheContext.InMemoryCache.Get("Token");

            if(!string.IsNullOrEmpty(token))
            {
                var userCredentials = await _accountStore.GetUserCredentialsAsync().ConfigureAwait(false);

                if (userCredentials != null)
                {
                    await _accountStore.SetToken(token).ConfigureAwait(false);
                }
            }

            // Stored as Unix seconds in a string, e.g. "120", which RetrieveState parses back to
            // 120.
            Application.Current.Properties.Add(_lastTimeStoredKey, DateTimeOffset.UtcNow.ToUnixSeconds().ToString());
        }

        /// <summary>
        /// The app open on the main page, or on the current page of a navigation stack.
        /// </summary>
        public Guid? GetRunningAppGuid()
        {
            // Unlike StoreState, this does not look for a ContentViewModel, so a content page
            // gives null here.
            var viewModel = Application.Current?.MainPage?.BindingContext as AppViewModel
                ?? (Application.Current?.MainPage as NavigationPage)?.CurrentPage?.BindingContext as AppViewModel;

            return viewModel?.App?.Guid;
        }

        public async Task<AppState> RetrieveState()
        {
            Application.Current.Properties.TryGetValue(_contentUrlKey, out object urlObject);
            string contentUrl = urlObject as string;

            Application.Current.Properties.TryGetValue(_appGuidKey, out object guidObject);
            string guidStr = guidObject as string;

            // A missing or unparsable guid leaves Guid.Empty, since TryParse writes Guid.Empty
            // when it fails.
            Guid appGuid = Guid.Empty;
            if (!string.IsNullOrEmpty(guidStr))
            {
                Guid.TryParse(guidStr, out appGuid);
            }

            var token = await _accountStore.GetToken();

            long? lastTimeStored = default(long?);

            // -1 marks a missing key. A string that fails to parse makes TryParse set timeVal to
            // 0, so LastStoredTime becomes 0 rather than null.
            var timeVal = -1L;

            Application.Current.Properties.TryGetValue(_lastTimeStoredKey, out object timeObject);
            string timeString = timeObject as string;

            if (!string.IsNullOrEmpty(timeString))
            {
                long.TryParse(timeString, out timeVal);
            }

            if (timeVal != -1L)
            {
                lastTimeStored = timeVal;
            }

            return new AppState()
            {
                ContentUrl = contentUrl,
                Token = token,
                AppGuid = appGuid,
                LastStoredTime = lastTimeStored
            };
        }
    }
}
