// Stand-in for the app's server: the workspace (organization), its branding, build, wording,
// library of apps, the app shell and the user's onboarding steps.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    public static partial class Endpoints
    {
        /// <summary>
        /// The app, when it exists, belongs to the caller's workspace and lists the caller.
        /// </summary>
        private static JsonObject AppFor(Store store, JsonObject user, Guid guid)
        {
            var app = store.App(guid);
            return app != null
                && (string)app["Organization"] == (string)user["Organization"]
                && app["Users"].AsArray().Any(u => (int)u == (int)user["Id"])
                ? app
                : null;
        }

        private static int UnreadCount(Store store, JsonObject user, Guid? appGuid) =>
            store.List("Notifications").Count(n => (int)n["NotifyUserId"] == (int)user["Id"]
                && !(bool)n["ReadStatus"]
                && (appGuid == null || Guid.Parse((string)n["AppGuid"]) == appGuid));

        /// <summary>
        /// The dictionary for a language tag: the exact tag, else its language alone, else the
        /// default language; the workspace's own wording overrides the server's.
        /// </summary>
        private static JsonObject Wording(Store store, JsonObject org, string tag)
        {
            var sets = new[] { store.Data["Languages"].AsObject(), org?["Languages"]?.AsObject() }.Where(s => s != null).ToList();
            var key = new[] { tag, tag?.Split('-')[0], (string)store.Data["DefaultLanguage"] }
                .First(t => t != null && (t == (string)store.Data["DefaultLanguage"] || sets.Any(s => s.ContainsKey(t))));
            var result = new JsonObject();
            foreach (var set in sets.Where(s => s.ContainsKey(key)))
            {
                foreach (var entry in set[key].AsObject())
                {
                    result[entry.Key] = entry.Value.DeepClone();
                }
            }

            return result;
        }

        public static void MapWorkspace(WebApplication app, Store store)
        {
            app.MapGet("api/organization/{name}/exists", (HttpContext c, string name) =>
                Locked(store, () => Store.Json(c, store.Organization(name) != null)));

            app.MapGet("api/organization/{name}/branding", (HttpContext c, string name) => Locked(store, () =>
            {
                var org = store.Organization(name);
                return org == null ? Results.NotFound() : Store.Json(c, org["Branding"]);
            }));

            // One build per workspace; the Organization header names it.
            app.MapGet("api/build/{packageName}", (HttpContext c, string packageName) => Locked(store, () =>
            {
                var org = HeaderOrganization(store, c);
                return org == null ? Results.NotFound() : Store.Json(c, org["Build"]);
            }));

            // The app checks for an update as it starts, before anyone signs in. The latest version
            // is the server's setting LatestVersion (--LatestVersion 2.0 as it starts), else the data's.
            app.MapGet("api/binary/{packageName}/updatecheck", (HttpContext c, string versionNumber) => Locked(store, () =>
            {
                var latest = Version.Parse(app.Configuration["LatestVersion"] ?? (string)store.Data["LatestVersion"]);
                var available = Version.TryParse(versionNumber, out var current) && current < latest;
                return Store.Json(c, new JsonObject { ["UpdateAvailable"] = available, ["DownloadPageUrl"] = (string)store.Data["DownloadPageUrl"] });
            }));

            app.MapGet("api/localisation/language", (HttpContext c, string ietfLanguageTag) => Locked(store, () =>
                Store.Json(c, new JsonObject { ["LanguageDictionary"] = Wording(store, HeaderOrganization(store, c), ietfLanguageTag) })));

            app.MapGet("api/language/enabled", (HttpContext c) => Authorized(store, c, user => Store.Json(c, new JsonObject
            {
                ["Languages"] = new JsonArray(store.Organization((string)user["Organization"])["EnabledLanguages"].AsArray()
                    .Select(l => l.DeepClone()).ToArray()),
            })));

            app.MapGet("api/library", (HttpContext c) => Authorized(store, c, user => Store.Json(c, new JsonObject
            {
                ["Apps"] = new JsonArray(store.List("Apps")
                    .Where(a => AppFor(store, user, Guid.Parse((string)a["Guid"])) != null)
                    .Select(a => (JsonNode)new JsonObject
                    {
                        ["Name"] = (string)a["Name"],
                        ["Guid"] = (string)a["Guid"],
                        ["Url"] = "~/api/app/" + a["Guid"],
                        ["Description"] = (string)a["Description"],
                        ["Icon"] = (string)a["Icon"],
                        ["UnreadNotifications"] = UnreadCount(store, user, Guid.Parse((string)a["Guid"])),
                    }).ToArray()),
            })));

            app.MapGet("api/app/{guid:guid}", (HttpContext c, Guid guid) => Authorized(store, c, user =>
            {
                var app = AppFor(store, user, guid);
                if (app == null)
                {
                    return store.App(guid) == null ? Results.NotFound() : Results.StatusCode(403);
                }

                return Store.Json(c, new JsonObject
                {
                    ["Guid"] = guid.ToString(),
                    ["Name"] = (string)app["Name"],
                    ["MainMenu"] = app["MainMenu"].DeepClone(),
                    ["HomeUrl"] = (string)app["HomeUrl"],
                    ["DisplayName"] = (string)user["Profile"]["DisplayName"],
                    ["JobRole"] = (string)user["Profile"]["JobRole"],
                    ["HasSocial"] = (bool)app["HasSocial"],
                    ["Timestamp"] = Store.Now(),
                    ["UnreadNotifications"] = UnreadCount(store, user, guid),
                });
            }));

            app.MapGet("api/onboarding/steps", (HttpContext c, string packageName) => Authorized(store, c, user =>
            {
                return Store.Json(c, new JsonObject
                {
                    ["Steps"] = Steps(user, packageName),
                    ["OnboardingCompleteModalSeen"] = (bool?)user["OnboardingModalSeen"] ?? false,
                    ["PendingRegistration"] = (bool?)user["PendingRegistration"] ?? false,
                });
            }));

            // Skips a step; a required one cannot be skipped.
            app.MapPut("api/onboarding/steps", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var step = user["Steps"].AsArray().FirstOrDefault(s => (string)s["OnboardingStep"] == (string)body?["step"]);
                    if (step == null || (bool)step["Required"])
                    {
                        return Store.Error(c, 400, "The step cannot be skipped.");
                    }

                    step["Skipped"] = true;
                    return Results.Ok();
                });
            });

            app.MapPut("api/onboarding/modal-seen", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    user["OnboardingModalSeen"] = (bool?)body?["seen"] ?? false;
                    return Store.Json(c, (bool)user["OnboardingModalSeen"]);
                });
            });
        }
    }
}
