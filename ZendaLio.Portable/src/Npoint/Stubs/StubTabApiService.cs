/*
 * Replaces selected TabApiService calls with reads of fixed documents through NpointProvider, so
 * the notification, content, planner and language calls return the same data whatever their
 * arguments. Every dependency is passed unchanged to the base constructor, and members not
 * overridden here keep the base behaviour. Observable overrides defer each request until
 * subscription. Results that need a ToolkitResult are built with true as the success flag.
 */
using System;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable.Authentication;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.ApiServices;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Services.Storage;

namespace ZendaLio.Portable.Npoint.Stubs;

/// <inheritdoc />
public sealed class StubTabApiService : TabApiService
{
    /// <summary>
    /// A single provider, created in the constructor, serves every override, so all of them share
    /// its HttpClient.
    /// </summary>
    private readonly NpointProvider _npointProvider;

    /// <inheritdoc />
    public StubTabApiService(HttpMessageHandler handler, IInsightsService insightsService, IElnoNixService elnoNixService, ISecureHttpCache httpSecureCache, IHttpCache httpUnsecureCache, IAccountStore accountStore, IAppInfoService appInfoService, IOAuthService oAuthService, IDiskStorageService persistedCacheService, IAppFailedAuthorizationHandler failedAuthorizationHandler, IWeakConnectivity connectivityService, IPreFetcherFactory preFetcherFactory, ImageHttpClient imageHttpClient, IAppConfigurationService appConfigurationService, ILocalisationStore localisedStrings, ILocalise localise, Feeds.IFeedParser feedParser, IWorkspaceNameResolver workspaceNameResolver, ICacheContext cacheContext, IHttpWebRequestFactory httpWebRequestFactory, IFileProgressMessageHandlerFactory progressMessageHandlerFactory)
        : base(handler, insightsService, elnoNixService, httpSecureCache, httpUnsecureCache, accountStore, appInfoService, oAuthService, persistedCacheService, failedAuthorizationHandler, connectivityService, preFetcherFactory, imageHttpClient, appConfigurationService, localisedStrings, localise, feedParser, workspaceNameResolver, cacheContext, httpWebRequestFactory, progressMessageHandlerFactory)
    {
        _npointProvider    = new NpointProvider();
    }

    /// <inheritdoc />
    public override IObservable<NotificationResponse?> GetNotificationAlertsForApp(Guid appGuid, int skip, int? top = null)
    {
        // appGuid, skip and top are ignored, and every call returns the same notification
        // document.
        return this.Get<NotificationResponse>(NpointProvider.NotificationCenterWithCancelledAndCreatedPlannerEvents);
    }
    /// <inheritdoc />
    public override IObservable<Content> GetContent(GetContentRequest request)
    {
        // When ContentUrl is null, the comparison yields null rather than true, so the request
        // falls through to the base call.
        if (request.ContentUrl?.Contains("/ugc") == true)
        {
            // Any request whose URL contains "/ugc" gets the same stored video document.
            return this.Get<Content>(NpointProvider.UGCVideo!);
        }

        return base.GetContent(request);
    }

    /// <inheritdoc />
    public override IObservable<PlannerEventRsvpResponse> CheckPlannerEventAttendingStatus(int eventId)
    {
        // eventId is ignored, so every event reports the same RSVP status.
        return this.Get<PlannerEventRsvpResponse>(NpointProvider.PlannerEventsReplyPendingApproval);
    }

    /// <inheritdoc />
    public override IObservable<ToolkitResult<EventResponse>> GetEvent(PlannerEventRequest request)
    {
        // The fetched response is always wrapped as a successful result, because nothing here
        // inspects it.
        return Observable.FromAsync(() => _npointProvider.Get<EventResponse>(NpointProvider.PlannerPendingApprovalEvent))
                         .Select(response => new ToolkitResult<EventResponse>(true, response));
    }
    /// <inheritdoc />
    public override IObservable<EventsResponse> GetUpcomingAcceptedEvents(PlannerEventsRequest request)
    {
        // The request is ignored, and the stored list document is returned in its place.
        return Observable.FromAsync(() => _npointProvider.Get<EventsResponse>(NpointProvider.PlannerListWithPendingApproval));
    }

    /// <summary>
    /// This helper is used by overrides that need no wrapping and only delegates to the provider's
    /// observable form.
    /// </summary>
    private IObservable<T> Get<T>(string nPointId) where T: class
    {
        return _npointProvider.GetAsObservable<T>(nPointId);
    }

    /// <inheritdoc />
    public override async Task<ToolkitResult<AvailableLanguageResponse>> GetLanguages()
    {
        // Because this call is awaited, an HTTP or deserialization failure surfaces as an
        // exception from this method rather than as an unsuccessful result.
        var data = await _npointProvider.Get<AvailableLanguageResponse>(NpointProvider.LanguagesEnabled);
        return new ToolkitResult<AvailableLanguageResponse>(true, data);
    }
}
