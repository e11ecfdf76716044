// Stand-in for the app's server: the secure document locker (passcode, files) and the stored
// files and uploads that content and the locker point at.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    public static partial class Endpoints
    {
        /// <summary>
        /// Runs the handler for the user whose locker token the request carries; 401 without one.
        /// </summary>
        private static IResult LockerAuthorized(Store store, HttpContext context, Func<JsonObject, IResult> handle)
        {
            lock (store.Sync)
            {
                var user = store.Caller(context, "locker");
                return user == null ? Results.Unauthorized() : handle(user);
            }
        }

        private static JsonObject LockerAuthentication(JsonObject user)
        {
            var registered = user["LockerPasscode"] != null;
            var lockout = Time(user["LockerPasscodeLockoutEnd"]);
            return new JsonObject
            {
                ["IsRegistered"] = registered,
                ["IsRegisteredWithLocker"] = registered,
                ["BiometricsEnabled"] = false,
                ["LockedOutUntilDateTime"] = lockout > DateTimeOffset.UtcNow ? lockout.Value.UtcDateTime.ToString("o") : null,
                ["PasscodeResetRequestDate"] = user["PasscodeResetRequestDate"]?.DeepClone(),
                ["LockerPasscodeState"] = !registered ? "CanSet" : user["PasscodeResetRequestDate"] == null ? "CanRequestReset" : "NewPasscodeNotAllowed",
            };
        }

        /// <summary>
        /// The caller's locker files that hold the search term and fall in the dateFilter[i]
        /// year and months of the query.
        /// </summary>
        private static List<JsonObject> LockerFiles(Store store, HttpContext context, JsonObject user)
        {
            var term = System.Net.WebUtility.HtmlDecode(context.Request.Query["searchTerm"].ToString());
            var dates = new List<(int year, List<int> months)>();
            foreach (var key in context.Request.Query.Keys.Where(k => Regex.IsMatch(k, @"^dateFilter\[\d+\]\.year$")))
            {
                var prefix = key.Substring(0, key.Length - ".year".Length);
                var months = context.Request.Query.Keys.Where(k => k.StartsWith(prefix + ".months[")).Select(k => int.Parse(context.Request.Query[k])).ToList();
                dates.Add((int.Parse(context.Request.Query[key]), months));
            }

            return store.List("LockerFiles")
                .Where(f => (int)f["UserId"] == (int)user["Id"] && Store.Matches((string)f["FileName"], term))
                .Where(f =>
                {
                    var created = DateTimeOffset.Parse((string)f["CreateDate"]);
                    return dates.Count == 0 || dates.Any(d => d.year == created.Year && (d.months.Count == 0 || d.months.Contains(created.Month)));
                })
                .OrderByDescending(f => (string)f["CreateDate"])
                .ToList();
        }

        private static JsonObject LockerFileOut(JsonObject file)
        {
            var result = file.DeepClone().AsObject();
            result.Remove("UserId");
            return result;
        }

        public static void MapLocker(WebApplication app, Store store)
        {
            const string locker = "api/locker/";
            app.MapGet(locker + "authentication", (HttpContext c) => Authorized(store, c, user => Store.Json(c, LockerAuthentication(user))));

            // The account password again, before a passcode is set; failures count toward the
            // sign-in lockout.
            app.MapPost(locker + "password/confirm", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var lockout = CheckSecret(store, user, "Password", (string)body?["password"]);
                    if (lockout > DateTimeOffset.MinValue)
                    {
                        return Store.Json(c, JsonValue.Create("This user is locked out until " + lockout.Value.ToString("o")), 400);
                    }

                    return lockout == null ? Store.Json(c, JsonValue.Create("Confirmed")) : Store.Json(c, JsonValue.Create("The password is incorrect."), 400);
                });
            });

            app.MapPost(locker + "passcode", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var passcode = (string)body?["passcode"];
                    if ((string)body?["password"] != (string)user["Password"])
                    {
                        return Store.Error(c, 400, "The password is incorrect.", "InvalidPassword");
                    }

                    if (user["LockerPasscode"] != null || passcode == null || !Regex.IsMatch(passcode, @"^\d{4,6}$"))
                    {
                        return Store.Error(c, 400, "A passcode of 4 to 6 digits can be set once.");
                    }

                    user["LockerPasscode"] = passcode;
                    user.Remove("PasscodeResetRequestDate");
                    return Store.Json(c, true);
                });
            });

            // A reset request clears the passcode, so a new one can be set after it.
            app.MapPost(locker + "passcode/reset", (HttpContext c) => Authorized(store, c, user =>
            {
                if (user["LockerPasscode"] == null)
                {
                    return Store.Error(c, 400, "No passcode is set.");
                }

                user.Remove("LockerPasscode");
                user["PasscodeResetRequestDate"] = Store.Now();
                return Store.Json(c, true);
            }));

            app.MapGet(locker + "files/options", (HttpContext c) => LockerAuthorized(store, c, user =>
            {
                var dates = store.List("LockerFiles").Where(f => (int)f["UserId"] == (int)user["Id"])
                    .Select(f => DateTimeOffset.Parse((string)f["CreateDate"]))
                    .GroupBy(d => d.Year)
                    .OrderByDescending(g => g.Key)
                    .Select(g => (JsonNode)new JsonObject
                    {
                        ["Year"] = g.Key,
                        ["Months"] = new JsonArray(g.Select(d => d.Month).Distinct().OrderBy(m => m).Select(m => (JsonNode)m).ToArray()),
                    });
                return Store.Json(c, new JsonObject { ["DateFilter"] = new JsonArray(dates.ToArray()) });
            }));

            app.MapGet(locker + "files/count", (HttpContext c) => LockerAuthorized(store, c, user =>
                Store.Json(c, new JsonObject { ["TotalFileCount"] = LockerFiles(store, c, user).Count })));

            app.MapGet(locker + "files", (HttpContext c) => LockerAuthorized(store, c, user =>
            {
                var files = LockerFiles(store, c, user).Select(f => (JsonNode)LockerFileOut(f)).ToList();
                var page = Store.Page(c, files, "Items");
                page["TotalFileCount"] = files.Count;
                return Store.Json(c, page);
            }));

            app.MapPut(locker + "files/markasread", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return LockerAuthorized(store, c, user =>
                {
                    var ids = body?["LockerFileReadIds"]?.AsArray().Select(i => (int)i).ToList() ?? new List<int>();
                    foreach (var file in store.List("LockerFiles").Where(f => (int)f["UserId"] == (int)user["Id"] && ids.Contains((int)f["Id"])))
                    {
                        file["Accessed"] = true;
                    }

                    return Store.Json(c, true);
                });
            });

            app.MapGet(locker + "files/{id:int}", (HttpContext c, int id) => LockerAuthorized(store, c, user =>
            {
                var file = store.List("LockerFiles").FirstOrDefault(f => (int)f["Id"] == id && (int)f["UserId"] == (int)user["Id"]);
                return file == null ? Results.NotFound() : Store.Json(c, LockerFileOut(file));
            }));
        }

        public static void MapFiles(WebApplication app, Store store)
        {
            // Stored files: those of the data file (text or base64) and uploads. A locker file
            // needs its owner's locker token; a public one (the download page, which a browser
            // opens) none; others any signed-in user's token, in the header or in the address.
            app.MapGet("files/{name}", (HttpContext c, string name) =>
            {
                lock (store.Sync)
                {
                    var lockerFile = store.List("LockerFiles").FirstOrDefault(f => ((string)f["FileUri"]).EndsWith("/files/" + name));
                    var caller = lockerFile != null ? store.Caller(c, "locker") : store.Caller(c) ?? store.QueryCaller(c) ?? store.Caller(c, "locker");
                    if ((caller == null && (bool?)store.Data["Files"][name]?["Public"] != true) || (lockerFile != null && (int)lockerFile["UserId"] != (int)caller["Id"]))
                    {
                        return Results.Unauthorized();
                    }

                    if (store.Uploads.TryGetValue(name, out var upload))
                    {
                        return Results.Bytes(upload.bytes, upload.mediaType);
                    }

                    var file = store.Data["Files"][name];
                    if (file == null)
                    {
                        return Results.NotFound();
                    }

                    var bytes = file["Base64"] != null
                        ? Convert.FromBase64String((string)file["Base64"])
                        : System.Text.Encoding.UTF8.GetBytes((string)file["Text"]);
                    return Results.Bytes(bytes, (string)file["MediaType"]);
                }
            });

            // An RSS feed built from the feed's items in the data file.
            app.MapGet("rss/{name}", (HttpContext c, string name) => Authorized(store, c, user =>
            {
                var feed = store.Data["Feeds"][name];
                if (feed == null)
                {
                    return Results.NotFound();
                }

                var items = feed["Items"].AsArray().Select(i => new System.Xml.Linq.XElement("item",
                    new System.Xml.Linq.XElement("title", (string)i["Title"]),
                    new System.Xml.Linq.XElement("link", (string)i["Link"]),
                    new System.Xml.Linq.XElement("description", (string)i["Description"]),
                    new System.Xml.Linq.XElement("pubDate", DateTimeOffset.Parse((string)i["PublishDate"]).ToString("r"))));
                var rss = new System.Xml.Linq.XElement("rss", new System.Xml.Linq.XAttribute("version", "2.0"),
                    new System.Xml.Linq.XElement("channel", new System.Xml.Linq.XElement("title", (string)feed["Title"]), items));
                var baseUrl = $"{c.Request.Scheme}://{c.Request.Host}/";
                return Results.Text(rss.ToString().Replace(">~/", ">" + baseUrl), "application/rss+xml");
            }));

            // Uploads (multipart): the file is kept, and the asset (its id and address) returned.
            app.MapPost("api/asset", async (HttpContext c) =>
            {
                if (!c.Request.HasFormContentType)
                {
                    return Results.BadRequest();
                }

                var form = await c.Request.ReadFormAsync();
                var file = form.Files.FirstOrDefault();
                if (file == null)
                {
                    return Results.BadRequest();
                }

                using var stream = new MemoryStream();
                await file.CopyToAsync(stream);
                return Authorized(store, c, user =>
                {
                    var name = Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
                    store.Uploads[name] = (file.ContentType ?? "application/octet-stream", stream.ToArray());
                    var asset = new JsonObject { ["Id"] = store.NextId("Assets"), ["Filename"] = file.FileName, ["Uri"] = "~/files/" + name };
                    store.Data["Assets"].AsArray().Add(asset);
                    return Store.Json(c, asset);
                });
            });
        }
    }
}
