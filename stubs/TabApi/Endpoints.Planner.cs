// Stand-in for the app's server: planner events and the user's replies to them.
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
        private static JsonObject Reply(JsonObject plannerEvent, JsonObject user) =>
            plannerEvent["Replies"].AsArray().Select(r => r.AsObject()).FirstOrDefault(r => (int)r["UserId"] == (int)user["Id"]);

        private static string Attending(JsonObject plannerEvent, JsonObject user) =>
            (string)Reply(plannerEvent, user)?["AttendingStatus"] ?? "AwaitingStatus";

        private static JsonObject EventFor(Store store, JsonObject user, int id) =>
            store.List("Events").FirstOrDefault(e => (int)e["Id"] == id && Has(e["Invitees"], user));

        private static JsonObject EventOut(JsonObject plannerEvent, JsonObject user, bool details)
        {
            var result = new JsonObject
            {
                ["Id"] = (int)plannerEvent["Id"],
                ["Title"] = (string)plannerEvent["Title"],
                ["Location"] = plannerEvent["Location"]?.DeepClone(),
                ["Occurrence"] = plannerEvent["Occurrence"].DeepClone(),
                ["IsCancelled"] = (bool)plannerEvent["IsCancelled"],
                ["AttendingStatus"] = Attending(plannerEvent, user),
                ["CalendarColor"] = (string)plannerEvent["CalendarColor"],
            };
            if (details)
            {
                foreach (var field in new[] { "Description", "AuthorInfo", "CreatedDate", "AllowAttendeesResponseUpdates" })
                {
                    result[field] = plannerEvent[field]?.DeepClone();
                }
            }

            return result;
        }

        /// <summary>
        /// The caller's reply, and whether they can reply (or attend) now, with the reasons why not:
        /// a cancelled event, a reply that the event lets no one change, an event under way or
        /// over; or no places left for one more attendee, who can still decline.
        /// </summary>
        private static JsonObject ReplyOut(JsonObject plannerEvent, JsonObject user)
        {
            var reply = Reply(plannerEvent, user);
            var now = DateTimeOffset.UtcNow;
            var respondReasons = new JsonArray();
            var attendReasons = new JsonArray();
            if ((bool)plannerEvent["IsCancelled"])
            {
                attendReasons.Add(new JsonObject { ["CanAttendStatus"] = "EventCancelled" });
            }

            if (reply != null && !(bool)plannerEvent["AllowAttendeesResponseUpdates"])
            {
                respondReasons.Add(new JsonObject { ["CanRespondStatus"] = "ImmutableResponse" });
            }

            if (DateTimeOffset.Parse((string)plannerEvent["Occurrence"]["End"]) < now)
            {
                respondReasons.Add(new JsonObject { ["CanRespondStatus"] = "EventFinished" });
            }
            else if (DateTimeOffset.Parse((string)plannerEvent["Occurrence"]["Start"]) < now)
            {
                respondReasons.Add(new JsonObject { ["CanRespondStatus"] = "EventStarted" });
            }

            var attendees = plannerEvent["Replies"].AsArray().Count(r => (string)r["AttendingStatus"] != "NotAttending" && (int)r["UserId"] != (int)user["Id"]);
            if (attendees >= ((int?)plannerEvent["MaxCapacitySpaces"] ?? int.MaxValue))
            {
                attendReasons.Add(new JsonObject { ["CanAttendStatus"] = "MaxCapacitySpaces" });
            }

            var canRespond = respondReasons.Count == 0 && !(bool)plannerEvent["IsCancelled"];
            return new JsonObject
            {
                ["EventId"] = (int)plannerEvent["Id"],
                ["RepliedAt"] = reply?["RepliedAt"]?.DeepClone(),
                ["AttendingStatus"] = Attending(plannerEvent, user),
                ["EventStatus"] = new JsonObject
                {
                    ["CanAttend"] = canRespond && attendReasons.Count == 0,
                    ["CanRespond"] = canRespond,
                    ["CanRespondReasons"] = respondReasons,
                    ["CanAttendReasons"] = attendReasons,
                },
                ["StartSelection"] = reply?["StartSelection"]?.DeepClone(),
                ["EndSelection"] = reply?["EndSelection"]?.DeepClone(),
            };
        }

        public static void MapPlanner(WebApplication app, Store store)
        {
            // Upcoming events (ending after since) that the caller is invited to, by the caller's
            // reply: none yet, attending (or waiting for approval), or not attending.
            void Upcoming(string name, Func<string, bool> status) =>
                app.MapGet("api/planner/events/upcoming/" + name, (HttpContext c, DateTimeOffset? since) => Authorized(store, c, user =>
                {
                    var from = since ?? DateTimeOffset.UtcNow;
                    var events = store.List("Events")
                        .Where(e => Has(e["Invitees"], user) && status(Attending(e, user)))
                        .Where(e => DateTimeOffset.Parse((string)e["Occurrence"]["End"]) >= from)
                        .OrderBy(e => DateTimeOffset.Parse((string)e["Occurrence"]["Start"]))
                        .Select(e => (JsonNode)EventOut(e, user, false))
                        .ToList();
                    return Store.Json(c, Store.Page(c, events, "Items"));
                }));

            Upcoming("new", s => s == "AwaitingStatus");
            Upcoming("accepted", s => s == "Attending" || s == "PendingApproval");
            Upcoming("declined", s => s == "NotAttending");

            app.MapGet("api/planner/events/{id:int}", (HttpContext c, int id) => Authorized(store, c, user =>
            {
                var plannerEvent = EventFor(store, user, id);
                return plannerEvent == null ? Store.Error(c, 404, "The event is not known.") : Store.Json(c, EventOut(plannerEvent, user, true));
            }));

            app.MapGet("api/planner/events/{id:int}/reply", (HttpContext c, int id) => Authorized(store, c, user =>
            {
                var plannerEvent = EventFor(store, user, id);
                return plannerEvent == null ? Results.NotFound() : Store.Json(c, ReplyOut(plannerEvent, user));
            }));

            // Records the reply; an event that needs approval holds an acceptance as pending.
            app.MapPost("api/planner/events/{id:int}/reply", async (HttpContext c, int id) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var plannerEvent = EventFor(store, user, id);
                    if (plannerEvent == null)
                    {
                        return Results.NotFound();
                    }

                    var type = body?["EventReplyType"]?.ToString();
                    var attending = type == "Attending" || type == "3";
                    if (!(bool)ReplyOut(plannerEvent, user)["EventStatus"][attending ? "CanAttend" : "CanRespond"])
                    {
                        return Store.Json(c, ReplyOut(plannerEvent, user), 400);
                    }

                    var status = attending ? ((bool?)plannerEvent["RequiresApproval"] == true ? "PendingApproval" : "Attending")
                        : type == "NotAttending" || type == "4" ? "NotAttending"
                        : null;
                    if (status == null)
                    {
                        return Store.Error(c, 400, "The reply is not known.");
                    }

                    var replies = plannerEvent["Replies"].AsArray();
                    var old = Reply(plannerEvent, user);
                    if (old != null)
                    {
                        replies.Remove(old);
                    }

                    replies.Add(new JsonObject
                    {
                        ["UserId"] = (int)user["Id"],
                        ["AttendingStatus"] = status,
                        ["RepliedAt"] = Store.Now(),
                        ["StartSelection"] = body["StartSelection"]?.DeepClone(),
                        ["EndSelection"] = body["EndSelection"]?.DeepClone(),
                    });
                    return Store.Json(c, ReplyOut(plannerEvent, user));
                });
            });
        }
    }
}
