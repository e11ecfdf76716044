// Stand-in for the app's server: the identity-checked sign-up (TELVIDOR) of a workspace's users who
// have no password yet: their details, a password, a phone number, and the one-time password texted
// to it (written to the console here), each step naming its outcome in "result"; and the web forms
// for an email sign-up and an emailed password reset, which end on a link that closes them
// (native://close) in the app.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TabApi
{
    public static partial class Endpoints
    {
        private static IResult Outcome(HttpContext context, string result) => Store.Json(context, new JsonObject { ["result"] = result });

        private static bool SameAnswer(JsonNode expected, JsonNode given) =>
            string.Equals(((string)expected)?.Trim(), ((string)given)?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The workspace's user that the identification (the user name) names, when the user may
        /// still sign up; else the outcome that stops it ("already" names the one for a user who
        /// has signed up). With checkDetails, the answers to the workspace's questions must match.
        /// </summary>
        private static string Registrant(Store store, HttpContext context, JsonNode body, string already, bool checkDetails, out JsonObject user)
        {
            var org = HeaderOrganization(store, context);
            user = org == null ? null : store.UserByName(((string)body?["identification"])?.Trim(), (string)org["ShortName"]);
            if (user?["Telvidor"] == null)
            {
                return "UserNotFound";
            }

            if (!(bool)user["Profile"]["IsActive"])
            {
                return "UserInactive";
            }

            if (user["Password"] != null)
            {
                return already;
            }

            var answers = user["Telvidor"];
            return checkDetails && (!SameAnswer(answers["Validation1"], body["validation1"])
                || ((bool)org["Telvidor"]["IsValidation2Required"] && !SameAnswer(answers["Validation2"], body["validation2"])))
                ? "DetailsInvalid"
                : null;
        }

        /// <summary>
        /// A plain web page: its text, then a form posting the named fields back, if any, then its
        /// links.
        /// </summary>
        private static IResult Page(string text, string[] fields, params (string href, string label)[] links) =>
            Results.Content("<html><body><p>" + System.Net.WebUtility.HtmlEncode(text) + "</p>"
                + (fields == null ? "" : "<form method=\"post\">" + string.Concat(fields.Select(f => $"<p><input name=\"{f}\" placeholder=\"{f}\"></p>")) + "<p><button>Send</button></p></form>")
                + string.Concat(links.Select(l => $"<p><a href=\"{l.href}\">{l.label}</a></p>")) + "</body></html>", "text/html");

        public static void MapRegistration(WebApplication app, Store store)
        {
            app.MapGet("client/account/register", () => Page("Create a new account", new[] { "workspace", "email" }, ("native://closeall", "Back to login")));

            // A workspace whose users register by email gets the request; the address is mailed
            // (the console here) to be confirmed.
            app.MapPost("client/account/register", async (HttpContext c) =>
            {
                var form = await c.Request.ReadFormAsync();
                return Locked(store, () =>
                {
                    var org = store.Organization(form["workspace"]);
                    var email = form["email"].ToString().Trim();
                    if ((string)org?["Build"]["Authentication"]["RegistrationType"] != "Email" || !email.Contains('@'))
                    {
                        return Page("Enter a workspace that you can register with, and your email address.", new[] { "workspace", "email" }, ("native://closeall", "Back to login"));
                    }

                    var requests = store.Data["RegistrationRequests"] ??= new JsonArray();
                    requests.AsArray().Add(new JsonObject { ["Organization"] = (string)org["ShortName"], ["Email"] = email, ["Requested"] = Store.Now() });
                    Console.WriteLine($"Mail to {email}: confirm your new {org["ShortName"]} account");
                    return Page("Your request has been sent. Please check your email for confirmation.", null, ("native://close", "Done"));
                });
            });

            app.MapGet("client/account/forgotpassword", () => Page("Forgot your password?", new[] { "workspace", "username" }, ("native://closeall", "Back to login")));

            // A temporary password goes to the user's email address (the console here); the user
            // must choose a new one at the next sign-in.
            app.MapPost("client/account/forgotpassword", async (HttpContext c) =>
            {
                var form = await c.Request.ReadFormAsync();
                return Locked(store, () =>
                {
                    var org = store.Organization(form["workspace"]);
                    var user = org == null ? null : store.UserByName(form["username"].ToString().Trim(), (string)org["ShortName"]);
                    if (user?["Password"] == null)
                    {
                        return Page("The user is not known.", new[] { "workspace", "username" }, ("native://closeall", "Back to login"));
                    }

                    var temporary = Convert.ToHexString(Guid.NewGuid().ToByteArray()).Substring(0, 10);
                    user["Password"] = temporary;
                    AddStep(user, "ResetPassword", true);
                    Console.WriteLine($"Mail to {user["Profile"]["Email"]}: your temporary password is {temporary}");
                    return Page("We have sent you an email with a temporary password.", null, ("native://close", "Done"));
                });
            });

            app.MapGet("api/registration/settings", (HttpContext c) => Locked(store, () =>
            {
                var settings = HeaderOrganization(store, c)?["Telvidor"];
                return settings == null ? Results.NotFound() : Store.Json(c, settings);
            }));

            app.MapPost("api/registration/validate", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () => Outcome(c, Registrant(store, c, body, "AlreadyConfirmed", true, out _) ?? "Valid"));
            });

            // The password is kept until the phone number is confirmed.
            app.MapPost("api/registration/password", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    var refused = Registrant(store, c, body, "AlreadyConfirmed", true, out var user);
                    if (refused != null)
                    {
                        return Outcome(c, refused);
                    }

                    var password = (string)body["password"] ?? "";
                    var result = password.Length < (int)store.Data["MinPasswordLength"] ? "TooShort"
                        : !password.Any(char.IsLower) ? "NoLowercase"
                        : !password.Any(char.IsUpper) ? "NoUppercase"
                        : !password.Any(char.IsDigit) ? "NoDigit"
                        : password.All(char.IsLetterOrDigit) ? "NoSpecialCharacter"
                        : "Valid";
                    if (result == "Valid")
                    {
                        user["PendingPassword"] = password;
                    }

                    return Outcome(c, result);
                });
            });

            app.MapPost("api/registration/phone", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    var refused = Registrant(store, c, body, "AlreadyRegistered", true, out var user);
                    if (refused != null)
                    {
                        return Outcome(c, refused);
                    }

                    if ((string)user["PendingPassword"] != (string)body["password"])
                    {
                        return Outcome(c, "PasswordIncorrect");
                    }

                    var number = new string(((string)body["localPhoneNumber"] ?? "").Where(char.IsDigit).ToArray()).TrimStart('0');
                    if (number.Length < 6 || string.IsNullOrEmpty((string)body["iso3166CountryCode"]))
                    {
                        return Outcome(c, "InvalidPhoneNumber");
                    }

                    var phone = new JsonObject { ["ISO3166CountryCode"] = (string)body["iso3166CountryCode"], ["LocalPhoneNumber"] = number };
                    if (store.List("Users").Any(u => u != user && JsonNode.DeepEquals(u["RecoveryPhone"], phone)))
                    {
                        return Outcome(c, "PhoneNumberTaken");
                    }

                    var code = Random.Shared.Next(100000, 1000000).ToString();
                    user["PendingPhone"] = new JsonObject { ["Phone"] = phone, ["Code"] = code };
                    Console.WriteLine($"SMS to {phone["ISO3166CountryCode"]} {number}: your one-time password is {code}");
                    return Outcome(c, "Valid");
                });
            });

            // The right one-time password completes the sign-up: the user can sign in with the
            // password, and the phone number recovers it.
            app.MapPost("api/registration/verify", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    var refused = Registrant(store, c, body, "AlreadyVerified", false, out var user);
                    if (refused != null)
                    {
                        return Outcome(c, refused);
                    }

                    var pending = user["PendingPhone"];
                    if (pending == null || (string)user["PendingPassword"] != (string)body["password"] || (string)pending["Code"] != (string)body["oneTimePassword"])
                    {
                        return Outcome(c, "DetailsInvalid");
                    }

                    user["Password"] = (string)user["PendingPassword"];
                    user["RecoveryPhone"] = pending["Phone"].DeepClone();
                    user.Remove("PendingPassword");
                    user.Remove("PendingPhone");
                    return Outcome(c, "Valid");
                });
            });
        }
    }
}
