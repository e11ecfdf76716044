// Stand-in for the app's server: likes and comments on content, and the notification centre.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    public static partial class Endpoints
    {
        private static bool Has(JsonNode list, JsonObject user) => list.AsArray().Any(u => (int)u == (int)user["Id"]);

        /// <summary>
        /// Adds the user to the list, or takes them off it when already there.
        /// </summary>
        private static void Toggle(JsonNode list, JsonObject user)
        {
            var array = list.AsArray();
            var mine = array.FirstOrDefault(u => (int)u == (int)user["Id"]);
            if (mine != null)
            {
                array.Remove(mine);
            }
            else
            {
                array.Add((int)user["Id"]);
            }
        }

        private static IEnumerable<JsonObject> LiveComments(Store store, int contentId) =>
            store.List("Comments").Where(x => (int)x["ContentId"] == contentId && (string)x["Status"] != "Deleted");

        private static JsonObject CommentOut(Store store, JsonObject comment, JsonObject user)
        {
            var content = store.Content((int)comment["ContentId"]);
            var url = $"{content["SocialInfoUrl"]}/comments/{comment["Id"]}";
            return new JsonObject
            {
                ["Id"] = (int)comment["Id"],
                ["Url"] = url,
                ["ContentId"] = (int)comment["ContentId"],
                ["Author"] = store.Profile(store.User((int)comment["AuthorId"])),
                ["Body"] = (string)comment["Status"] == "Deleted" ? "" : (string)comment["Body"],
                ["CreateDate"] = (string)comment["CreateDate"],
                ["ModifiedDate"] = comment["ModifiedDate"]?.DeepClone(),
                ["AtMentionUsers"] = new JsonArray(Mentioned(store, comment).Select(u => (JsonNode)store.Profile(u)).ToArray()),
                ["UserLiked"] = Has(comment["LikedBy"], user),
                ["TotalLikes"] = comment["LikedBy"].AsArray().Count,
                ["TotalReplies"] = LiveComments(store, (int)comment["ContentId"]).Count(r => (int?)r["ParentId"] == (int)comment["Id"]),
                ["Status"] = (string)comment["Status"],
                ["ParentId"] = comment["ParentId"]?.DeepClone(),
                ["Links"] = new JsonArray(new[]
                {
                    new JsonObject { ["Href"] = url + "/like", ["Rel"] = "like", ["Method"] = "PUT" },
                    new JsonObject { ["Href"] = url + "/report", ["Rel"] = "report", ["Method"] = "PUT" },
                    comment["ParentId"] == null ? new JsonObject { ["Href"] = url, ["Rel"] = "reply", ["Method"] = "PUT" } : null,
                    (int)comment["AuthorId"] == (int)user["Id"] ? new JsonObject { ["Href"] = url, ["Rel"] = "self", ["Method"] = "POST" } : null,
                    (int)comment["AuthorId"] == (int)user["Id"] ? new JsonObject { ["Href"] = url, ["Rel"] = "self", ["Method"] = "DELETE" } : null,
                }.Where(link => link != null).ToArray()),
            };
        }

        /// <summary>
        /// The users that a comment mentions: the user ids of its mention tags, as the app writes them
        /// (&lt;mention userid="2" displayname="Bob Okafor"&gt;Bob Okafor&lt;/mention&gt;).
        /// </summary>
        private static IEnumerable<JsonObject> Mentioned(Store store, JsonObject comment) =>
            Regex.Matches((string)comment["Body"] ?? "", "<mention userid=\"(\\d+)\"")
                .Select(m => store.User(int.Parse(m.Groups[1].Value)))
                .Where(u => u != null)
                .Distinct();

        private static JsonObject SocialOut(Store store, JsonObject content, JsonObject user)
        {
            var comments = LiveComments(store, (int)content["Id"]).ToList();
            return new JsonObject
            {
                ["UserLiked"] = Has(content["LikedBy"], user),
                ["TotalLikes"] = content["LikedBy"].AsArray().Count,
                ["TotalComments"] = comments.Count(x => x["ParentId"] == null),
                ["TotalReplies"] = comments.Count(x => x["ParentId"] != null),
                ["UserCommented"] = comments.Any(x => (int)x["AuthorId"] == (int)user["Id"]),
                ["Comments"] = new JsonArray(comments.Where(x => x["ParentId"] == null)
                    .OrderByDescending(x => (string)x["CreateDate"]).Take(2)
                    .Select(x => (JsonNode)CommentOut(store, x, user)).ToArray()),
            };
        }

        /// <summary>
        /// Runs the handler for content that the caller can see and that takes likes or comments.
        /// </summary>
        private static IResult Social(Store store, HttpContext context, Guid guid, int id, Func<JsonObject, JsonObject, IResult> handle) =>
            Authorized(store, context, user =>
            {
                var content = ContentFor(store, user, guid, id);
                return content?["LikedBy"] == null ? Results.NotFound() : handle(user, content);
            });

        private static JsonObject Comment(Store store, int contentId, int commentId) =>
            store.List("Comments").FirstOrDefault(x => (int)x["Id"] == commentId && (int)x["ContentId"] == contentId);

        private static JsonObject Likers(Store store, HttpContext context, JsonNode likedBy, int contentId, string itemsName = "Likes")
        {
            var likes = likedBy.AsArray().Select(u => (JsonNode)new JsonObject
            {
                ["ContentId"] = contentId,
                ["Author"] = store.Profile(store.User((int)u)),
            }).ToList();
            var page = Store.Page(context, likes, itemsName);
            page["ContentId"] = contentId;
            return page;
        }

        public static void MapSocial(WebApplication app, Store store)
        {
            const string social = "api/app/{guid:guid}/content/{id:int}/social";
            app.MapGet(social, (HttpContext c, Guid guid, int id) => Social(store, c, guid, id, (user, content) =>
                Store.Json(c, SocialOut(store, content, user))));

            app.MapPut(social + "/like", (HttpContext c, Guid guid, int id) => Social(store, c, guid, id, (user, content) =>
            {
                if (!(bool)content["LikingEnabled"])
                {
                    return Results.StatusCode(403);
                }

                Toggle(content["LikedBy"], user);
                return Store.Json(c, SocialOut(store, content, user));
            }));

            app.MapGet(social + "/liked", (HttpContext c, Guid guid, int id) => Social(store, c, guid, id, (user, content) =>
                Store.Json(c, Likers(store, c, content["LikedBy"], id))));

            // Top-level comments, or the replies to parentId, newest first unless asked otherwise.
            app.MapGet(social + "/comments", (HttpContext c, Guid guid, int id, int? parentId, DateTimeOffset? before, DateTimeOffset? after, string dateCreatedSortOrder) =>
                Social(store, c, guid, id, (user, content) =>
                {
                    var comments = LiveComments(store, id)
                        .Where(x => (int?)x["ParentId"] == parentId)
                        .Where(x => before == null || DateTimeOffset.Parse((string)x["CreateDate"]) < before)
                        .Where(x => after == null || DateTimeOffset.Parse((string)x["CreateDate"]) > after);
                    comments = dateCreatedSortOrder == "DateCreatedOldest" || dateCreatedSortOrder == "1"
                        ? comments.OrderBy(x => (string)x["CreateDate"])
                        : comments.OrderByDescending(x => (string)x["CreateDate"]);
                    var page = Store.Page(c, comments.Select(x => (JsonNode)CommentOut(store, x, user)).ToList(), "Comments");
                    page["ContentID"] = id;
                    // Those on the other side of the date asked from are a page back.
                    if (LiveComments(store, id).Any(x => (int?)x["ParentId"] == parentId
                        && (DateTimeOffset.Parse((string)x["CreateDate"]) <= after || DateTimeOffset.Parse((string)x["CreateDate"]) >= before)))
                    {
                        page["PreviousUrl"] ??= "~/" + c.Request.Path.ToString().TrimStart('/');
                    }

                    return Store.Json(c, page);
                }));

            app.MapGet(social + "/comments/{commentId:int}", (HttpContext c, Guid guid, int id, int commentId) => Social(store, c, guid, id, (user, content) =>
            {
                var comment = Comment(store, id, commentId);
                return comment == null ? Results.NotFound() : Store.Json(c, CommentOut(store, comment, user));
            }));

            // POST to the list adds a comment; PUT to a comment adds a reply to it.
            async Task<IResult> Add(HttpContext c, Guid guid, int id, int? parentId)
            {
                var body = await Store.ReadBody(c);
                return Social(store, c, guid, id, (user, content) =>
                {
                    var text = (string)body?["Body"];
                    if (!(bool)content["CommentingEnabled"] || string.IsNullOrWhiteSpace(text))
                    {
                        return Store.Error(c, 400, "The comment is empty or comments are off.");
                    }

                    if (parentId != null && Comment(store, id, parentId.Value) == null)
                    {
                        return Results.NotFound();
                    }

                    var comment = new JsonObject
                    {
                        ["Id"] = store.NextId("Comments"),
                        ["ContentId"] = id,
                        ["AuthorId"] = (int)user["Id"],
                        ["Body"] = text,
                        ["CreateDate"] = Store.Now(),
                        ["ParentId"] = parentId,
                        ["Status"] = "Created",
                        ["LikedBy"] = new JsonArray(),
                        ["Reports"] = new JsonArray(),
                    };
                    store.Data["Comments"].AsArray().Add(comment);
                    // Each user mentioned is told, with the comment that the notification opens.
                    foreach (var mentioned in Mentioned(store, comment).Where(u => (int)u["Id"] != (int)user["Id"]))
                    {
                        store.Data["Notifications"].AsArray().Add(new JsonObject
                        {
                            ["Id"] = store.NextId("Notifications"),
                            ["AppGuid"] = guid.ToString(),
                            ["NotifyUserId"] = (int)mentioned["Id"],
                            ["CreatedById"] = (int)user["Id"],
                            ["Type"] = "CommentAtMention",
                            ["Text"] = Regex.Replace(text, "<mention [^>]*>([^<]*)</mention>", "$1"),
                            ["ContentId"] = id,
                            ["CommentId"] = (int)comment["Id"],
                            ["CreateDate"] = (string)comment["CreateDate"],
                            ["ReadStatus"] = false,
                        });
                    }

                    return Store.Json(c, CommentOut(store, comment, user));
                });
            }

            app.MapPost(social + "/comments", (HttpContext c, Guid guid, int id) => Add(c, guid, id, null));
            app.MapPut(social + "/comments/{commentId:int}", (HttpContext c, Guid guid, int id, int commentId) => Add(c, guid, id, commentId));

            // Edits a comment; only its author may.
            app.MapPost(social + "/comments/{commentId:int}", async (HttpContext c, Guid guid, int id, int commentId) =>
            {
                var body = await Store.ReadBody(c);
                return Social(store, c, guid, id, (user, content) =>
                {
                    var comment = Comment(store, id, commentId);
                    if (comment == null || (string)comment["Status"] == "Deleted")
                    {
                        return Results.NotFound();
                    }

                    if ((int)comment["AuthorId"] != (int)user["Id"])
                    {
                        return Results.StatusCode(403);
                    }

                    comment["Body"] = (string)body?["Body"];
                    comment["ModifiedDate"] = Store.Now();
                    comment["Status"] = "Updated";
                    return Store.Json(c, CommentOut(store, comment, user));
                });
            });

            app.MapDelete(social + "/comments/{commentId:int}", (HttpContext c, Guid guid, int id, int commentId) => Social(store, c, guid, id, (user, content) =>
            {
                var comment = Comment(store, id, commentId);
                if (comment == null)
                {
                    return Results.NotFound();
                }

                if ((int)comment["AuthorId"] != (int)user["Id"])
                {
                    return Results.StatusCode(403);
                }

                comment["Status"] = "Deleted";
                // What told of the comment goes with it.
                var notifications = store.Data["Notifications"].AsArray();
                foreach (var told in notifications.Where(n => (int?)n["CommentId"] == commentId && (int?)n["ContentId"] == id).ToList())
                {
                    notifications.Remove(told);
                }

                return Store.Json(c, CommentOut(store, comment, user));
            }));

            app.MapPut(social + "/comments/{commentId:int}/like", (HttpContext c, Guid guid, int id, int commentId) => Social(store, c, guid, id, (user, content) =>
            {
                var comment = Comment(store, id, commentId);
                if (comment == null)
                {
                    return Results.NotFound();
                }

                Toggle(comment["LikedBy"], user);
                return Store.Json(c, CommentOut(store, comment, user));
            }));

            app.MapGet(social + "/comments/{commentId:int}/liked", (HttpContext c, Guid guid, int id, int commentId) => Social(store, c, guid, id, (user, content) =>
            {
                var comment = Comment(store, id, commentId);
                return comment == null ? Results.NotFound() : Store.Json(c, Likers(store, c, comment["LikedBy"], id));
            }));

            app.MapPut(social + "/comments/{commentId:int}/report", async (HttpContext c, Guid guid, int id, int commentId) =>
            {
                var body = await Store.ReadBody(c);
                return Social(store, c, guid, id, (user, content) =>
                {
                    var comment = Comment(store, id, commentId);
                    if (comment == null)
                    {
                        return Results.NotFound();
                    }

                    comment["Reports"].AsArray().Add(new JsonObject { ["UserId"] = (int)user["Id"], ["Reason"] = (string)body?["ObjectionableComment"] });
                    return Results.Ok();
                });
            });
        }

        public static void MapNotifications(WebApplication app, Store store)
        {
            IEnumerable<JsonObject> Mine(JsonObject user, Guid? guid) => store.List("Notifications")
                .Where(n => (int)n["NotifyUserId"] == (int)user["Id"] && (guid == null || Guid.Parse((string)n["AppGuid"]) == guid));

            // Each alert is its own group, newest first, with what it tells of (content, comment, planner
            // event or locker file) and the link that marks it read.
            app.MapGet("api/app/{guid:guid}/notificationalerts", (HttpContext c, Guid guid) => Authorized(store, c, user =>
            {
                var groups = Mine(user, guid).OrderByDescending(n => (string)n["CreateDate"]).Select(n =>
                {
                    var content = n["ContentId"] == null ? null : store.Content((int)n["ContentId"]);
                    var comment = n["CommentId"] == null ? null : Comment(store, (int)n["ContentId"], (int)n["CommentId"]);
                    var plannerEvent = n["EventId"] == null ? null : store.List("Events").First(e => (int)e["Id"] == (int)n["EventId"]);
                    var lockerFile = n["LockerFileId"] == null ? null : store.List("LockerFiles").First(f => (int)f["Id"] == (int)n["LockerFileId"]);
                    var alert = new JsonObject
                    {
                        ["Id"] = (int)n["Id"],
                        ["AppGuid"] = (string)n["AppGuid"],
                        ["Type"] = (string)n["Type"],
                        ["CreateDate"] = (string)n["CreateDate"],
                        ["ReadStatus"] = (bool)n["ReadStatus"],
                        ["NotifyUserId"] = (int)n["NotifyUserId"],
                        ["CreatedById"] = (int)n["CreatedById"],
                        ["CreatedBy"] = store.Profile(store.User((int)n["CreatedById"])),
                        ["Content"] = content == null ? null : Store.Public(content),
                        ["CommentId"] = n["CommentId"]?.DeepClone(),
                        ["Comment"] = comment == null ? null : CommentOut(store, comment, user),
                        ["FocusCommentId"] = n["CommentId"]?.DeepClone(),
                        ["FocusComment"] = comment == null ? null : CommentOut(store, comment, user),
                        ["EventResource"] = plannerEvent == null ? null : new JsonObject { ["Id"] = (int)plannerEvent["Id"], ["Title"] = (string)plannerEvent["Title"] },
                        ["LockerFile"] = lockerFile == null ? null : LockerFileOut(lockerFile),
                    };
                    foreach (var empty in alert.Where(field => field.Value == null).Select(field => field.Key).ToList())
                    {
                        alert.Remove(empty);
                    }

                    return (JsonNode)new JsonObject
                    {
                        ["Text"] = (string)n["Text"],
                        ["ReadStatus"] = (bool)n["ReadStatus"],
                        ["Type"] = (string)n["Type"],
                        ["MostRecentDateTime"] = (string)n["CreateDate"],
                        ["GroupCount"] = 1,
                        ["FirstAlert"] = alert,
                        ["Links"] = new JsonArray(new JsonObject
                        {
                            ["Href"] = $"~/api/app/{guid}/notificationalerts/read",
                            ["Rel"] = "NotificationMarkAsRead",
                            ["Method"] = "PUT",
                            ["HttpBody"] = new JsonObject { ["NotificationReadIds"] = new JsonArray((int)n["Id"]) },
                        }),
                    };
                }).ToList();
                return Store.Json(c, Store.Page(c, groups, "Notifications"));
            }));

            app.MapGet("api/app/{guid:guid}/notificationalerts/unreadgroupcount", (HttpContext c, Guid guid) => Authorized(store, c, user =>
                Store.Json(c, new JsonObject { ["UnreadGroupCount"] = UnreadCount(store, user, guid) })));

            app.MapGet("api/app/UnreadNotificationGroupCount", (HttpContext c) => Authorized(store, c, user =>
                Store.Json(c, new JsonObject { ["UnreadGroupCount"] = UnreadCount(store, user, null) })));

            app.MapPut("api/app/{guid:guid}/notificationalerts/read", async (HttpContext c, Guid guid) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var ids = body?["NotificationReadIds"]?.AsArray().Select(i => (int)i).ToList() ?? new List<int>();
                    foreach (var n in Mine(user, guid).Where(n => ids.Contains((int)n["Id"])))
                    {
                        n["ReadStatus"] = true;
                    }

                    return Store.Json(c, true);
                });
            });

            app.MapPut("api/app/{guid:guid}/notificationalerts/MarkAllAsRead", (HttpContext c, Guid guid) => Authorized(store, c, user =>
            {
                foreach (var n in Mine(user, guid))
                {
                    n["ReadStatus"] = true;
                }

                return Store.Json(c, true);
            }));
        }
    }
}
