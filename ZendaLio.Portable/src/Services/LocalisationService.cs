/*
 * Fetches localised strings from the API for the installed package and the device language, and
 * feeds them into the store, which answers every lookup.
 */
using System;
using System.Reactive.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public class LocalisationService : ILocalisationService
    {

        private IAppInfoService _appInfoService;
        private ILocalise _localise;
        private readonly ITabApiService _apiService;
        private readonly ILocalisationStore _store;

        public LocalisationService(IAppInfoService appInfoService, ILocalise localise, ITabApiService apiService, ILocalisationStore store)
        {
            _appInfoService = appInfoService;
            _localise = localise;
            _apiService = apiService;
            _store = store;
        }
        public string Get(Enum enumVal, params string[] parameters)
        {
            return _store.Get(enumVal, parameters);
        }

        public IObservable<LocalisationResponse> Load(Guid? appGuid = null)
        {
            try
            {
                // The request is keyed by package name, the current culture's IETF tag (such as
                // en-GB) and an optional app GUID.
                var apiCall = _apiService.GetLocalisation(_appInfoService.PackageName, _localise.GetCurrentCultureInfo().IetfLanguageTag, appGuid);
                // This subscription updates the store; the same observable is also returned, so
                // the caller can observe the response itself.
                apiCall.Subscribe(OnNextLocalisation, OnError);
                return apiCall;
            }
            catch (Exception ex)
            {
                OnError(ex);
                // If building the request throws, callers get a single null response instead of an
                // exception.
                return Observable.Return<LocalisationResponse>(null);
            }
        }

        private void OnNextLocalisation(LocalisationResponse localisationResponse)
        {
            // A response without a dictionary leaves the store's current strings in place.
            if(localisationResponse?.LanguageDictionary == null) return;

            _store.Update(localisationResponse);
        }

        private void OnError(Exception ex)
        {
        }

        public void Update(LocalisationResponse response)
        {
            _store.Update(response);
        }
    }
}
