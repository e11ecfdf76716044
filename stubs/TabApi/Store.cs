// Stand-in for the app's server (not to be had here): the in-memory state behind the endpoints,
// seeded from data.json beside it, with the tokens it issues and the helpers that page, look up
// and write what the app reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    /// <summary>
    /// One access or refresh token: whose it is, for which workspace, and until when.
    /// </summary>
    public class Grant
    {
        public int UserId { get; set; }

        public string Organization { get; set; }

        public DateTimeOffset Expires { get; set; }

        /// <summary>
        /// "tab" for the app's own tokens, "locker" for locker tokens.
        /// </summary>
        public string Audience { get; set; }
    }

    public class Store
    {
        /// <summary>
        /// Server-side fields of the data file that the app never sees.
        /// </summary>
        private static readonly string[] _hiddenFields = { "AppGuid", "ItemIds", "LikedBy", "AcknowledgedBy", "AcknowledgementLimit", "AcknowledgementUsers", "Keywords" };

        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly Dictionary<string, Grant> _accessTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Grant> _refreshTokens = new Dictionary<string, Grant>();

        public Store(string dataPath)
        {
            Data = JsonNode.Parse(File.ReadAllText(dataPath)).AsObject();
        }

        public JsonObject Data { get; }

        /// <summary>
        /// Uploaded files by name: media type and bytes.
        /// </summary>
        public Dictionary<string, (string mediaType, byte[] bytes)> Uploads { get; } = new Dictionary<string, (string, byte[])>();

        /// <summary>
        /// Every request takes this lock, so the state changes one request at a time.
        /// </summary>
        public object Sync { get; } = new object();

        public int TokenLifetimeSeconds => (int)Data["TokenLifetimeSeconds"];

        public IEnumerable<JsonObject> List(string name) => Data[name].AsArray().Select(n => n.AsObject());

        public JsonObject Organization(string shortName) =>
            string.IsNullOrWhiteSpace(shortName)
                ? null
                : List("Organizations").FirstOrDefault(o => string.Equals((string)o["ShortName"], shortName.Trim(), StringComparison.OrdinalIgnoreCase));

        public JsonObject User(int id) => List("Users").FirstOrDefault(u => (int)u["Id"] == id);

        public JsonObject UserByName(string userName, string organization) =>
            List("Users").FirstOrDefault(u => string.Equals((string)u["UserName"], userName, StringComparison.OrdinalIgnoreCase)
                && string.Equals((string)u["Organization"], organization, StringComparison.OrdinalIgnoreCase));

        public JsonObject App(Guid guid) => List("Apps").FirstOrDefault(a => Guid.Parse((string)a["Guid"]) == guid);

        public JsonObject Content(int id) => List("Content").FirstOrDefault(c => (int)c["Id"] == id);

        /// <summary>
        /// Issues a new access token and refresh token pair for the user.
        /// </summary>
        public (string access, string refresh) Issue(int userId, string organization, string audience)
        {
            var access = NewToken();
            var refresh = NewToken();
            var expires = DateTimeOffset.UtcNow.AddSeconds(TokenLifetimeSeconds);
            _accessTokens[access] = new Grant { UserId = userId, Organization = organization, Expires = expires, Audience = audience };
            _refreshTokens[refresh] = new Grant { UserId = userId, Organization = organization, Expires = DateTimeOffset.MaxValue, Audience = audience };
            return (access, refresh);
        }

        /// <summary>
        /// A refresh token is used once: it is removed and its grant returned, or null.
        /// </summary>
        public Grant Redeem(string refreshToken, string audience)
        {
            if (refreshToken == null || !_refreshTokens.TryGetValue(refreshToken, out var grant) || grant.Audience != audience)
            {
                return null;
            }

            _refreshTokens.Remove(refreshToken);
            return grant;
        }

        public Grant Validate(string accessToken, string audience)
        {
            if (accessToken == null || !_accessTokens.TryGetValue(accessToken, out var grant) || grant.Audience != audience)
            {
                return null;
            }

            if (grant.Expires <= DateTimeOffset.UtcNow)
            {
                _accessTokens.Remove(accessToken);
                return null;
            }

            return grant;
        }

        /// <summary>
        /// The user whose bearer token the request carries, or null when it carries no valid one.
        /// </summary>
        public JsonObject Caller(HttpContext context, string audience = "tab")
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var grant = Validate(header.Substring(7).Trim(), audience);
            return grant == null ? null : User(grant.UserId);
        }

        /// <summary>
        /// The user whose access token an address carries in its query (access_token, as the
        /// players ask for media, or token, as web views ask for pages), or null.
        /// </summary>
        public JsonObject QueryCaller(HttpContext context)
        {
            var token = context.Request.Query["access_token"].ToString();
            if (string.IsNullOrEmpty(token))
            {
                token = context.Request.Query["token"].ToString();
            }

            var grant = string.IsNullOrEmpty(token) ? null : Validate(token, "tab");
            return grant == null ? null : User(grant.UserId);
        }

        /// <summary>
        /// The profile the app reads (UserProfile): the user's stored profile with its id and name.
        /// </summary>
        public JsonObject Profile(JsonObject user)
        {
            var profile = user["Profile"].DeepClone().AsObject();
            profile["Id"] = (int)user["Id"];
            profile["UserName"] = (string)user["UserName"];
            return profile;
        }

        /// <summary>
        /// A copy without the server-side fields.
        /// </summary>
        public static JsonObject Public(JsonObject node)
        {
            var copy = node.DeepClone().AsObject();
            foreach (var field in _hiddenFields)
            {
                copy.Remove(field);
            }

            return copy;
        }

        /// <summary>
        /// Writes JSON with every "~/" address of the data file made absolute on this server.
        /// </summary>
        public static IResult Json(HttpContext context, JsonNode node, int status = 200)
        {
            var baseUrl = $"{context.Request.Scheme}://{context.Request.Host}/";
            var json = (node?.ToJsonString(_jsonOptions) ?? "null").Replace("\"~/", "\"" + baseUrl);
            return Results.Text(json, "application/json", null, status);
        }

        public static IResult Error(HttpContext context, int status, string message, string errorCode = "Unspecified") =>
            Json(context, new JsonObject { ["ErrorCode"] = errorCode, ["Message"] = message }, status);

        /// <summary>
        /// Pages a list with skip and top: the items in the page, the total and the skip of the
        /// next and previous pages, with their addresses, as the app's paged responses read them.
        /// </summary>
        public static JsonObject Page(HttpContext context, IList<JsonNode> all, string itemsName, int defaultTop = 20)
        {
            var skip = Math.Max(0, QueryInt(context, "skip") ?? 0);
            var top = Math.Max(1, QueryInt(context, "top") ?? defaultTop);
            var page = new JsonObject
            {
                [itemsName] = new JsonArray(all.Skip(skip).Take(top).Select(n => n?.DeepClone()).ToArray()),
                ["TotalItemCount"] = all.Count,
            };
            var path = context.Request.Path.ToString().TrimStart('/');
            if (skip + top < all.Count)
            {
                page["NextSkip"] = skip + top;
                page["NextUrl"] = "~/" + path + WithPaging(context, skip + top, top);
            }

            if (skip > 0)
            {
                page["PreviousSkip"] = Math.Max(0, skip - top);
                page["PreviousUrl"] = "~/" + path + WithPaging(context, Math.Max(0, skip - top), top);
            }

            return page;
        }

        private static string WithPaging(HttpContext context, int skip, int top)
        {
            var query = context.Request.Query
                .Where(q => !string.Equals(q.Key, "skip", StringComparison.OrdinalIgnoreCase) && !string.Equals(q.Key, "top", StringComparison.OrdinalIgnoreCase))
                .SelectMany(q => q.Value.Select(v => Uri.EscapeDataString(q.Key) + "=" + Uri.EscapeDataString(v)))
                .Append("skip=" + skip)
                .Append("top=" + top);
            return "?" + string.Join("&", query);
        }

        public static int? QueryInt(HttpContext context, string name) =>
            int.TryParse(context.Request.Query[name].ToString(), out var value) ? value : (int?)null;

        /// <summary>
        /// True when the text holds the filter, whatever the case; an empty filter matches all.
        /// </summary>
        public static bool Matches(string text, string filter) =>
            string.IsNullOrWhiteSpace(filter) || (text ?? "").Contains(filter.Trim(), StringComparison.OrdinalIgnoreCase);

        public int NextId(string listName) => List(listName).Select(n => (int)n["Id"]).DefaultIfEmpty(0).Max() + 1;

        /// <summary>
        /// The JSON body, or null when there is none.
        /// </summary>
        public static async Task<JsonNode> ReadBody(HttpContext context)
        {
            using var reader = new StreamReader(context.Request.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
        }

        public static string Now() => DateTimeOffset.UtcNow.ToString("o");

        private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
    }
}
