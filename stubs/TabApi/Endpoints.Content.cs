// Stand-in for the app's server: content of an app (pages, lists, media, forms), posts to lists,
// acknowledgements, and the content, people and team searches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    public static partial class Endpoints
    {
        /// <summary>
        /// The content when it is in the app and the caller may see the app.
        /// </summary>
        private static JsonObject ContentFor(Store store, JsonObject user, Guid appGuid, int id)
        {
            var content = store.Content(id);
            return content != null && AppFor(store, user, appGuid) != null && Guid.Parse((string)content["AppGuid"]) == appGuid
                ? content
                : null;
        }

        /// <summary>
        /// The content as the app reads it; a list carries the page of its items that skip and
        /// top ask for, as "items" (the app's content cache reads them by that name).
        /// </summary>
        private static JsonObject ContentOut(Store store, HttpContext context, JsonObject content)
        {
            var result = Store.Public(content);
            if ((string)content["Type"] == "List")
            {
                var items = content["ItemIds"].AsArray().Select(i => (JsonNode)Store.Public(store.Content((int)i))).ToList();
                foreach (var field in Store.Page(context, items, "items"))
                {
                    result[field.Key] = field.Value?.DeepClone();
                }
            }

            return result;
        }

        /// <summary>
        /// All the text of a content item that a search looks at.
        /// </summary>
        private static string SearchText(JsonObject content) =>
            string.Join(" ", new[] { content["Title"], content["Description"], content["Keywords"] }
                .Concat(content["Items"]?.AsArray().Select(w => w?["Text"]) ?? Enumerable.Empty<JsonNode>())
                .Where(n => n != null && n.GetValueKind() == System.Text.Json.JsonValueKind.String)
                .Select(n => (string)n));

        /// <summary>
        /// Whether the user is among those asked to acknowledge the content (all of the app's
        /// users where the content names none).
        /// </summary>
        private static bool MayAcknowledge(JsonObject content, JsonObject user) =>
            content["AcknowledgementUsers"]?.AsArray().Any(u => (int)u == (int)user["Id"]) ?? true;

        private static IEnumerable<JsonObject> OrganizationUsers(Store store, JsonObject user) =>
            store.List("Users").Where(u => (string)u["Organization"] == (string)user["Organization"] && (bool)u["Profile"]["IsActive"]);

        private static IResult PeopleSearch(Store store, HttpContext context, IEnumerable<JsonObject> users, string nameFilter, string department)
        {
            var found = users
                .Select(store.Profile)
                .Where(p => Store.Matches($"{p["DisplayName"]} {p["FirstName"]} {p["LastName"]} {p["JobRole"]}", nameFilter))
                .Where(p => string.IsNullOrWhiteSpace(department) || string.Equals((string)p["Department"], department, StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => (string)p["DisplayName"])
                .Select(p => (JsonNode)p)
                .ToList();
            return Store.Json(context, Store.Page(context, found, "Profiles"));
        }

        /// <summary>
        /// A posted choice as the page shows it, "title: name", where the form's element is a
        /// dropdown or single option (the label of the option whose value was sent) or a people or
        /// team search (the name of the person or team whose id was sent), or a checkbox (Yes when
        /// ticked, else No); null otherwise.
        /// </summary>
        private static string ChosenName(Store store, JsonNode definition, JsonNode value)
        {
            if ((string)definition?["Type"] == "Checkbox" && value?.GetValueKind() is System.Text.Json.JsonValueKind.True or System.Text.Json.JsonValueKind.False)
            {
                return $"{definition["Title"]}: {((bool)value ? "Yes" : "No")}";
            }

            if (definition == null || value?.GetValueKind() != System.Text.Json.JsonValueKind.Number)
            {
                return null;
            }

            var id = (int)value;
            var name = (string)definition["Type"] switch
            {
                "Dropdown" => definition["OptionSets"]?.AsArray().SelectMany(o => o["Options"].AsArray()).FirstOrDefault(o => (int?)o["Value"] == id)?["Label"],
                "SingleOption" => definition["Options"]?.AsArray().FirstOrDefault(o => (int?)o["Value"] == id)?["Label"],
                "OrgUserSearch" => store.List("Users").Where(u => (int)u["Id"] == id).Select(u => store.Profile(u)["DisplayName"]).FirstOrDefault(),
                "OrgTeamSearch" => store.List("Teams").FirstOrDefault(t => (int)t["Id"] == id)?["DisplayName"],
                _ => null,
            };
            return name == null ? null : $"{definition["Title"]}: {name}";
        }

        /// <summary>
        /// An uploaded file, by the address of its asset (as the app sends it back, made absolute),
        /// as a content's file reads it.
        /// </summary>
        private static JsonObject UploadedFile(Store store, string url)
        {
            var name = url?.Split('/').Last() ?? "";
            var asset = store.List("Assets").FirstOrDefault(a => (string)a["Uri"] == "~/files/" + name);
            store.Uploads.TryGetValue(name, out var upload);
            return new JsonObject { ["Url"] = url, ["FileName"] = (string)asset?["Filename"], ["MediaType"] = upload.mediaType, ["Size"] = upload.bytes?.Length ?? 0 };
        }

        public static void MapContent(WebApplication app, Store store)
        {
            app.MapGet("api/app/{guid:guid}/content/{id:int}", (HttpContext c, Guid guid, int id) => Authorized(store, c, user =>
            {
                var content = ContentFor(store, user, guid, id);
                return content == null ? Results.NotFound() : Store.Json(c, ContentOut(store, c, content));
            }));

            // A post to a list: the form's text becomes a page at the top of the list, with the
            // chosen options, people, teams and checkboxes (as "title: name"), the uploaded pictures
            // and videos and the uploaded files (each a file content of its own, which its widget
            // opens) under it.
            app.MapPost("api/app/{guid:guid}/content/{id:int}/posts", async (HttpContext c, Guid guid, int id) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var list = ContentFor(store, user, guid, id);
                    if (list == null || (string)list["Type"] != "List" || list["PostFormUrl"] == null)
                    {
                        return Results.NotFound();
                    }

                    var elements = body?["Elements"]?.AsArray() ?? new JsonArray();
                    var texts = elements.Select(e => e?["value"]).Where(v => v?.GetValueKind() == System.Text.Json.JsonValueKind.String)
                        .Select(v => (string)v).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
                    if (texts.Count == 0)
                    {
                        return Store.Error(c, 400, "The form is empty.");
                    }

                    var widgets = new JsonArray(texts.Skip(1).Select(t => (JsonNode)new JsonObject { ["Type"] = "Text", ["Text"] = t }).ToArray());
                    var form = store.Content(int.Parse(((string)list["PostFormUrl"]).Split('/').Last()));
                    foreach (var element in elements)
                    {
                        var chosen = ChosenName(store, form?["Elements"]?.AsArray().FirstOrDefault(d => (int?)d["Id"] == (int?)element?["Id"]), element?["value"]);
                        if (chosen != null)
                        {
                            widgets.Add(new JsonObject { ["Type"] = "Text", ["Text"] = chosen });
                        }
                    }

                    foreach (var file in elements.SelectMany(e => e?["photos"]?.AsArray() ?? new JsonArray()))
                    {
                        widgets.Add(new JsonObject { ["Type"] = "Image", ["Image"] = new JsonObject { ["Url"] = (string)file["Value"] } });
                    }

                    foreach (var file in elements.SelectMany(e => e?["videos"]?.AsArray() ?? new JsonArray()))
                    {
                        widgets.Add(new JsonObject { ["Type"] = "Video", ["Caption"] = (string)file["Caption"], ["Video"] = UploadedFile(store, (string)file["Value"]) });
                    }

                    foreach (var file in elements.SelectMany(e => e?["Files"]?.AsArray() ?? new JsonArray()))
                    {
                        var uploaded = UploadedFile(store, (string)file["Value"]);
                        var fileId = store.NextId("Content");
                        var fileUrl = $"~/api/app/{guid}/content/{fileId}";
                        store.Data["Content"].AsArray().Add(new JsonObject
                        {
                            ["Id"] = fileId,
                            ["AppGuid"] = guid.ToString(),
                            ["Type"] = "File",
                            ["Title"] = (string)uploaded["FileName"],
                            ["ContentUrl"] = fileUrl,
                            ["LikingEnabled"] = false,
                            ["CommentingEnabled"] = false,
                            ["AcknowledgementsEnabled"] = false,
                            ["PublishDate"] = Store.Now(),
                            ["File"] = uploaded.DeepClone(),
                        });
                        widgets.Add(new JsonObject { ["Type"] = "File", ["Title"] = (string)uploaded["FileName"], ["ContentUrl"] = fileUrl, ["File"] = uploaded });
                    }

                    var newId = store.NextId("Content");
                    store.Data["Content"].AsArray().Add(new JsonObject
                    {
                        ["Id"] = newId,
                        ["AppGuid"] = guid.ToString(),
                        ["Type"] = "Page",
                        ["Title"] = texts[0],
                        ["ContentUrl"] = $"~/api/app/{guid}/content/{newId}",
                        ["SocialInfoUrl"] = $"~/api/app/{guid}/content/{newId}/social",
                        ["LikingEnabled"] = true,
                        ["CommentingEnabled"] = true,
                        ["PublishDate"] = Store.Now(),
                        ["Items"] = widgets,
                        ["LikedBy"] = new JsonArray(),
                    });
                    list["ItemIds"].AsArray().Insert(0, newId);
                    return Store.Json(c, new JsonObject { ["Id"] = newId, ["Type"] = "Page", ["ResponseMessage"] = new JsonObject { ["Title"] = "Posted", ["Body"] = $"Your post is at the top of {list["Title"]}." } });
                });
            });

            app.MapGet("api/app/{guid:guid}/content/{id:int}/acknowledgement", (HttpContext c, Guid guid, int id) => Authorized(store, c, user =>
            {
                var content = ContentFor(store, user, guid, id);
                if (content == null || !(bool)content["AcknowledgementsEnabled"])
                {
                    return Results.NotFound();
                }

                if (!MayAcknowledge(content, user))
                {
                    return Results.StatusCode(403);
                }

                var acknowledged = content["AcknowledgedBy"].AsArray().Any(u => (int)u == (int)user["Id"]);
                var full = content["AcknowledgementLimit"] != null && content["AcknowledgedBy"].AsArray().Count >= (int)content["AcknowledgementLimit"];
                return Store.Json(c, new JsonObject
                {
                    ["Status"] = acknowledged ? "Completed" : full ? "Closed" : "Open",
                    ["Type"] = (string)content["AcknowledgementsType"],
                });
            }));

            // Toggles the caller's acknowledgement; 409 when the places are all taken.
            app.MapPut("api/app/{guid:guid}/content/{id:int}/acknowledgement", (HttpContext c, Guid guid, int id) => Authorized(store, c, user =>
            {
                var content = ContentFor(store, user, guid, id);
                if (content == null || !(bool)content["AcknowledgementsEnabled"])
                {
                    return Results.NotFound();
                }

                if (!MayAcknowledge(content, user))
                {
                    return Results.StatusCode(403);
                }

                var by = content["AcknowledgedBy"].AsArray();
                var mine = by.FirstOrDefault(u => (int)u == (int)user["Id"]);
                if (mine != null)
                {
                    by.Remove(mine);
                    return Store.Json(c, new JsonObject { ["Confirmed"] = false });
                }

                if (content["AcknowledgementLimit"] != null && by.Count >= (int)content["AcknowledgementLimit"])
                {
                    return Store.Error(c, 409, "No more acknowledgements can be accepted.", "AcknowledgementFull");
                }

                by.Add((int)user["Id"]);
                return Store.Json(c, new JsonObject { ["Confirmed"] = true });
            }));

            // Finds the app's content by its words (its title alone with the titles-only rule),
            // published since the date given, of the media kinds and languages given; the caller's
            // language comes first. A result tells whether its title matched.
            app.MapGet("api/search/app/{guid:guid}/content", (HttpContext c, Guid guid, string searchTerm, string boostedIetfLanguageTag, DateTimeOffset? since) => Authorized(store, c, user =>
            {
                if (AppFor(store, user, guid) == null)
                {
                    return Results.NotFound();
                }

                // A filter's values, sent as name[0], name[1]...
                List<string> Filter(string name) => c.Request.Query.Where(q => q.Key.StartsWith(name + "[")).SelectMany(q => q.Value.ToArray()).ToList();
                var kinds = Filter("mediaKindFilters");
                var languages = Filter("languageFilters");
                var titlesOnly = Filter("rules").Contains("searchtitlesonly");
                var found = store.List("Content")
                    .Where(x => Guid.Parse((string)x["AppGuid"]) == guid && !string.IsNullOrWhiteSpace(searchTerm) && Store.Matches(titlesOnly ? (string)x["Title"] : SearchText(x), searchTerm))
                    .Where(x => (since == null || DateTimeOffset.Parse((string)x["PublishDate"]) >= since)
                        && (kinds.Count == 0 || kinds.Contains(((string)x["Type"]).ToLowerInvariant()))
                        && (languages.Count == 0 || languages.Contains((string)x["IetfLanguageTag"])))
                    .OrderByDescending(x => (string)x["IetfLanguageTag"] == boostedIetfLanguageTag)
                    .ThenByDescending(x => (string)x["PublishDate"])
                    .Select(x => (JsonNode)new JsonObject
                    {
                        ["ContentType"] = (string)x["Type"],
                        ["ContentUrl"] = (string)x["ContentUrl"],
                        ["IetfLanguageTag"] = (string)x["IetfLanguageTag"],
                        ["Title"] = (string)x["Title"],
                        ["PublishDate"] = (string)x["PublishDate"],
                        ["FeaturedImage"] = x["FeaturedImage"]?.DeepClone(),
                        ["Match"] = new JsonObject { ["MatchType"] = Store.Matches((string)x["Title"], searchTerm) ? "Title" : "Text" },
                        ["FoundIn"] = new JsonObject { ["FoundInType"] = "Unknown" },
                    })
                    .ToList();
                return Store.Json(c, Store.Page(c, found, "Items"));
            }));

            app.MapGet("api/user/search", (HttpContext c, string nameFilter, string department) => Authorized(store, c, user =>
                PeopleSearch(store, c, OrganizationUsers(store, user), nameFilter, department)));

            app.MapGet("api/app/{guid:guid}/content/{id:int}/users", (HttpContext c, Guid guid, int id, string nameFilter) => Authorized(store, c, user =>
            {
                var app = ContentFor(store, user, guid, id) == null ? null : store.App(guid);
                return app == null
                    ? Results.NotFound()
                    : PeopleSearch(store, c, OrganizationUsers(store, user).Where(u => app["Users"].AsArray().Any(i => (int)i == (int)u["Id"])), nameFilter, null);
            }));

            app.MapGet("api/team/search", (HttpContext c, string nameFilter, string department) => Authorized(store, c, user =>
            {
                var teams = store.List("Teams")
                    .Where(t => (string)t["Organization"] == (string)user["Organization"])
                    .Where(t => Store.Matches((string)t["DisplayName"], nameFilter))
                    .Where(t => string.IsNullOrWhiteSpace(department) || string.Equals((string)t["Department"], department, StringComparison.OrdinalIgnoreCase))
                    .Select(t => (JsonNode)new JsonObject { ["Id"] = (int)t["Id"], ["DisplayName"] = (string)t["DisplayName"] })
                    .ToList();
                return Store.Json(c, Store.Page(c, teams, "Profiles"));
            }));
        }
    }
}
