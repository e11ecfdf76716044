/*
 * Fetches JSON documents from a fixed remote store and deserializes them into model types,
 * returned either as a task or as an observable. Callers pass one of the public static keys as a
 * relative path, which the client resolves against its base address. Each instance creates and
 * owns its own HttpClient.
 */
using System;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.Planner;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Services.ApiServices;

namespace ZendaLio.Portable.Npoint;

/// <inheritdoc />
public sealed class NpointProvider
{
    /// <summary>
    /// Each key names one stored document, and its name gives the response shape expected. These
    /// fields are public and not readonly, so any code can reassign them before a request.
    /// </summary>
    public static string                   PlannerEventsReplyPendingApproval                       = "15ee38b325e22e08bd72";
    public static string                   NotificationCenterWithCancelledAndCreatedPlannerEvents  = "a037fe2b6dc26e760ec7";
    public static string                   PlannerEventsUpcomingDeclined    = "f79c616503ea946bc2aa";
    public static string                   PlannerEventsUpcomingAccepted    = "607a98d2eec20570497d";
    public static string                   PlannerEventsReply               = "575e947366819b6db8cb";
    public static string                   NotificationActualOld            = "bbf07e59010a2dd8891b";
    public static string                   PlannerCancelledEvent            = "e13f7766c1e2a45a8786";
    public static string                   PlannerAwaitingResponseEvent     = "54f1b86410127081c8eb";
    public static string                   PlannerPendingApprovalEvent      = "8bb7e02691cc33b3d834";
    public static string                   PlannerListWithPendingApproval   = "7cf6ddad15eef84cc12d";
    public static string                   AirshipIosPayloadWithBadgeCountAndDeepLink = "52d00c66da2a4577309d";
    public static string                   AirshipIosPayloadWithAlertBadgeCountAndDeepLink = "9bd1df4bca26b42a40e7";
    public static string                   LanguagesEnabled = "746bc03012a4959b4064";
    public static string                   UGCVideo = "9b79d095c0555292ae87";
    /// <summary>
    /// This instance initializer can read the static address declared below it because static
    /// fields are set before any instance exists.
    /// </summary>
    private       HttpClient               _client               = new HttpClient() { BaseAddress = new Uri(_baseNpointAddress) };
    private static string                  _baseNpointAddress    = "https://api.jsonstore.example/";
    /// <inheritdoc />
    public async Task<T> Get<T>(string uri) where T : class
    {
        var raw = await _client.GetAsync(uri);
        // ReadAsAsync deserializes the body into T using the content's media type formatters.
        return await raw.Content.ReadAsAsync<T>();
    }

    /// <inheritdoc />
    public IObservable<T> GetAsObservable<T>(string hasCode) where T : class
    {
        // FromAsync defers the request until subscription, and each subscription starts a new
        // request that emits one value and then completes.
        return Observable.FromAsync(() => this.Get<T>(hasCode));
    }
}
