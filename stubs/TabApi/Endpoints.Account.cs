// Stand-in for the app's server: sign-in (tokens, external sign-in), the user's own account and
// recovery phone.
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
        /// Runs the handler for the user whose bearer token the request carries; 401 without one.
        /// </summary>
        private static IResult Authorized(Store store, HttpContext context, Func<JsonObject, IResult> handle)
        {
            lock (store.Sync)
            {
                var user = store.Caller(context);
                return user == null ? Results.Unauthorized() : handle(user);
            }
        }

        private static IResult Locked(Store store, Func<IResult> handle)
        {
            lock (store.Sync)
            {
                return handle();
            }
        }

        private static JsonObject HeaderOrganization(Store store, HttpContext context) =>
            store.Organization(context.Request.Headers["Organization"].ToString());

        private static IResult TokenError(HttpContext context, string error, string description, string lockoutEnd = "") =>
            Store.Json(context, new JsonObject { ["error"] = error, ["error_description"] = description, ["LockoutEndDateTime"] = lockoutEnd }, 400);

        private static DateTimeOffset? Time(JsonNode node) =>
            node == null ? (DateTimeOffset?)null : DateTimeOffset.Parse((string)node);

        /// <summary>
        /// Checks a secret and counts failures: after MaxFailedAttempts in a row the user is locked
        /// out for LockoutMinutes. Returns null when the secret matches, else the lockout end
        /// (or DateTimeOffset.MinValue when not locked out).
        /// </summary>
        private static DateTimeOffset? CheckSecret(Store store, JsonObject user, string field, string given)
        {
            var lockoutField = field + "LockoutEnd";
            var failedField = field + "FailedAttempts";
            var lockoutEnd = Time(user[lockoutField]);
            if (lockoutEnd > DateTimeOffset.UtcNow)
            {
                return lockoutEnd;
            }

            if ((string)user[field] == given && given != null)
            {
                user[failedField] = 0;
                return null;
            }

            var failed = ((int?)user[failedField] ?? 0) + 1;
            user[failedField] = failed;
            if (failed >= (int)store.Data["MaxFailedAttempts"])
            {
                var end = DateTimeOffset.UtcNow.AddMinutes((int)store.Data["LockoutMinutes"]);
                user[lockoutField] = end.ToString("o");
                user[failedField] = 0;
                return end;
            }

            return DateTimeOffset.MinValue;
        }

        public static void MapAccount(WebApplication app, Store store)
        {
            app.MapPost("token", async (HttpContext c) =>
            {
                var form = await c.Request.ReadFormAsync();
                return Locked(store, () =>
                {
                    JsonObject user;
                    string organization;
                    switch (form["grant_type"].ToString())
                    {
                        case "password":
                            var org = HeaderOrganization(store, c);
                            if (org == null)
                            {
                                return TokenError(c, "invalid_grant", "The workspace is not known.");
                            }

                            organization = (string)org["ShortName"];
                            user = store.UserByName(form["username"].ToString().Trim(), organization);
                            if (user == null)
                            {
                                return TokenError(c, "invalid_grant", "The user name or password is incorrect.");
                            }

                            var lockout = CheckSecret(store, user, "Password", form["password"].ToString());
                            if (lockout > DateTimeOffset.MinValue)
                            {
                                return TokenError(c, "invalid_grant", "The user is locked out until " + lockout.Value.ToString("o"));
                            }

                            if (lockout != null)
                            {
                                return TokenError(c, "invalid_grant", "The user name or password is incorrect.");
                            }
                            break;
                        case "refresh_token":
                            var grant = store.Redeem(form["refresh_token"].ToString(), "tab");
                            if (grant == null)
                            {
                                return TokenError(c, "invalid_grant", "The refresh token is not valid.");
                            }

                            user = store.User(grant.UserId);
                            organization = grant.Organization;
                            break;
                        default:
                            return TokenError(c, "unsupported_grant_type", "The grant type is not supported.");
                    }

                    if ((bool?)user["Profile"]["IsActive"] == false)
                    {
                        return TokenError(c, "invalid_grant", "The user account is inactive.");
                    }

                    var (access, refresh) = store.Issue((int)user["Id"], organization, "tab");
                    return Store.Json(c, new JsonObject
                    {
                        ["access_token"] = access,
                        ["token_type"] = "bearer",
                        ["expires_in"] = store.TokenLifetimeSeconds,
                        ["refresh_token"] = refresh,
                        ["userName"] = (string)user["UserName"],
                        ["userId"] = user["Id"].ToString(),
                        ["orgShortName"] = organization,
                        ["pendingRegistration"] = (bool?)user["PendingRegistration"] ?? false,
                        ["onboardingSteps"] = Steps(user, (string)store.Data["PackageName"]).ToJsonString(),
                        [".issued"] = DateTimeOffset.UtcNow.ToString("r"),
                        [".expires"] = DateTimeOffset.UtcNow.AddSeconds(store.TokenLifetimeSeconds).ToString("r"),
                    });
                });
            });

            // The locker's own tokens: the app's access token and the locker passcode, or a
            // locker refresh token.
            app.MapPost("connect/token", async (HttpContext c) =>
            {
                var form = await c.Request.ReadFormAsync();
                return Locked(store, () =>
                {
                    Grant grant;
                    if (form["grant_type"] == "access_token+pin")
                    {
                        grant = store.Validate(form["access_token"].ToString(), "tab");
                        if (grant == null)
                        {
                            return TokenError(c, "invalid_grant", "Token could not be validated");
                        }

                        var user = store.User(grant.UserId);
                        if (user["LockerPasscode"] == null)
                        {
                            return TokenError(c, "invalid_grant", "No passcode is set.");
                        }

                        var lockout = CheckSecret(store, user, "LockerPasscode", form["pin"].ToString());
                        if (lockout > DateTimeOffset.MinValue)
                        {
                            return TokenError(c, "invalid_grant", "The locker is locked.", lockout.Value.ToString("o"));
                        }

                        if (lockout != null)
                        {
                            return TokenError(c, "invalid_grant", "The passcode is incorrect.");
                        }
                    }
                    else if (form["grant_type"] == "refresh_token" && form["client_id"] == "locker.client")
                    {
                        grant = store.Redeem(form["refresh_token"].ToString(), "locker");
                        if (grant == null)
                        {
                            return TokenError(c, "invalid_grant", "The refresh token is not valid.");
                        }
                    }
                    else
                    {
                        return TokenError(c, "unsupported_grant_type", "The grant type is not supported.");
                    }

                    var (access, refresh) = store.Issue(grant.UserId, grant.Organization, "locker");
                    return Store.Json(c, new JsonObject
                    {
                        ["access_token"] = access,
                        ["refresh_token"] = refresh,
                        ["expires_in"] = store.TokenLifetimeSeconds,
                        ["token_type"] = "Bearer",
                    });
                });
            });

            app.MapGet("api/account/externallogins", (HttpContext c, string returnUrl) => Locked(store, () =>
            {
                var org = HeaderOrganization(store, c);
                if (org == null)
                {
                    return Results.NotFound();
                }

                var logins = new JsonArray(org["ExternalLogins"].AsArray().Select(l => (JsonNode)new JsonObject
                {
                    ["Name"] = (string)l["Name"],
                    ["Url"] = (string)l["Url"] + "?returnUrl=" + Uri.EscapeDataString(returnUrl ?? ""),
                    ["State"] = Guid.NewGuid().ToString("N"),
                }).ToArray());
                return Store.Json(c, logins);
            }));

            // The external provider's sign-in page: it signs in the user that the workspace's
            // external login names (there is no one here to ask) and sends the browser back to the
            // return address with the user's access token, as the implicit grant does.
            app.MapGet("external/{name}", (HttpContext c, string name, string returnUrl) => Locked(store, () =>
            {
                var org = store.List("Organizations").FirstOrDefault(o => o["ExternalLogins"].AsArray().Any(l => (string)l["Url"] == "~/external/" + name));
                var login = org?["ExternalLogins"].AsArray().First(l => (string)l["Url"] == "~/external/" + name);
                var user = org == null ? null : store.UserByName((string)login["UserName"], (string)org["ShortName"]);
                if (user == null || !Uri.TryCreate(returnUrl, UriKind.Absolute, out _))
                {
                    return Results.NotFound();
                }

                var (access, _) = store.Issue((int)user["Id"], (string)org["ShortName"], "tab");
                return Results.Redirect($"{returnUrl}#access_token={access}&token_type=bearer&expires_in={store.TokenLifetimeSeconds}&user_id={user["Id"]}");
            }));

            // Where the browser lands after an external sign-in; the app reads the token from the
            // address itself.
            app.MapGet("api/account/authresult", () => Results.Content("<html><body><p>You are signed in. Return to the app.</p></body></html>", "text/html"));

            app.MapGet("api/user/exists", (HttpContext c, string username) => Locked(store, () =>
            {
                var org = HeaderOrganization(store, c);
                var user = org == null ? null : store.UserByName(username?.Trim(), (string)org["ShortName"]);
                return user == null
                    ? Store.Error(c, 404, "The user is not known.", "UnknownUser")
                    : Store.Json(c, (int)user["Id"]);
            }));

            app.MapGet("api/user/me/profile", (HttpContext c) => Authorized(store, c, user => Store.Json(c, store.Profile(user))));

            // Only the fields that the profile lets the user edit are taken from the body; the
            // picture (profilePictureId) as the uploaded asset that the body's picture names.
            app.MapPost("api/user/me/profile", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var profile = user["Profile"].AsObject();
                    foreach (var field in profile["UserEditableFields"].AsArray().Select(f => (string)f))
                    {
                        var asset = field == "profilePictureId" ? store.List("Assets").FirstOrDefault(a => (int)a["Id"] == (int?)body?["ProfilePicture"]?["Id"]) : null;
                        if (asset != null)
                        {
                            profile["ProfilePicture"] = asset.DeepClone();
                            profile["ProfilePictureUrl"] = (string)asset["Uri"];
                        }
                        else if (body?[field] != null)
                        {
                            profile[field] = body[field].DeepClone();
                        }
                    }

                    return Store.Json(c, store.Profile(user));
                });
            });

            app.MapPost("api/user/me/changepassword", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var current = (string)body?["CurrentPassword"];
                    var next = (string)body?["NewPassword"];
                    if (current != (string)user["Password"])
                    {
                        return Store.Error(c, 400, "The password is incorrect.", "InvalidPassword");
                    }

                    if (next == current)
                    {
                        return Store.Error(c, 400, "The new password is the same as the old one.", "SamePassword");
                    }

                    if (string.IsNullOrEmpty(next) || next.Length < (int)store.Data["MinPasswordLength"] || next != (string)body["ConfirmNewPassword"])
                    {
                        return Store.Error(c, 400, $"The new password needs {store.Data["MinPasswordLength"]} characters or more, typed twice alike.");
                    }

                    user["Password"] = next;
                    RemoveStep(user, "ResetPassword");
                    user["PendingRegistration"] = false;
                    return Results.Ok();
                });
            });

            app.MapPost("api/user/me/requestdeletion", (HttpContext c) => Authorized(store, c, user =>
            {
                user["DeletionRequested"] = Store.Now();
                return Results.Ok();
            }));

            app.MapGet("api/recovery", (HttpContext c) => Authorized(store, c, user => Store.Json(c, new JsonObject
            {
                ["RecoveryPhone"] = user["RecoveryPhone"]?.DeepClone(),
                ["RecoveryEmailAddress"] = (string)user["Profile"]["Email"],
            })));

            // No text messages leave this machine: the code that would be sent is written to the
            // server's console.
            app.MapPut("api/recovery/sms", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var number = new string(((string)body?["LocalPhoneNumber"] ?? "").Where(char.IsDigit).ToArray());
                    if (number.Length < 6 || string.IsNullOrEmpty((string)body["ISO3166CountryCode"]))
                    {
                        return Store.Error(c, 400, "The phone number is not valid.", "InvalidPhoneNumber");
                    }

                    var phone = new JsonObject { ["ISO3166CountryCode"] = (string)body["ISO3166CountryCode"], ["LocalPhoneNumber"] = number };
                    if (JsonNode.DeepEquals(user["RecoveryPhone"], phone))
                    {
                        return Store.Error(c, 400, "The phone number is already on this account.", "PhoneNumberAlreadyAssociatedWithThisAccount");
                    }

                    if (store.List("Users").Any(u => u != user && JsonNode.DeepEquals(u["RecoveryPhone"], phone)))
                    {
                        return Store.Error(c, 400, "The phone number is already in use.", "PhoneNumberAlreadyInUse");
                    }

                    var code = Random.Shared.Next(100000, 1000000).ToString();
                    user["PendingPhone"] = new JsonObject { ["Phone"] = phone, ["Code"] = code };
                    Console.WriteLine($"SMS to {phone["ISO3166CountryCode"]} {number}: your code is {code}");
                    return Results.Ok();
                });
            });

            app.MapPost("api/recovery/sms", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Authorized(store, c, user =>
                {
                    var pending = user["PendingPhone"];
                    if (pending == null || (string)pending["Code"] != ((string)body?["code"])?.Trim())
                    {
                        return Store.Error(c, 400, "The code is not valid.");
                    }

                    user["RecoveryPhone"] = pending["Phone"].DeepClone();
                    user.Remove("PendingPhone");
                    RemoveStep(user, "SetupRecoveryMethods");
                    return Results.Ok();
                });
            });

            app.MapDelete("api/recovery/sms", (HttpContext c) => Authorized(store, c, user =>
            {
                if (user["RecoveryPhone"] == null)
                {
                    return Results.NotFound();
                }

                user.Remove("RecoveryPhone");
                return Results.Ok();
            }));

            // A temporary password goes to the recovery phone (the console here); the user must
            // choose a new one at the next sign-in.
            app.MapPost("api/recovery/reset-password/phone", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    var user = int.TryParse((string)body?["userId"], out var id) ? store.User(id) : null;
                    if (user == null)
                    {
                        return Store.Error(c, 404, "The user is not known.", "UnknownUser");
                    }

                    if (user["RecoveryPhone"] == null)
                    {
                        return Store.Error(c, 400, "No recovery method is available.", "RecoveryMethodNotAvailable");
                    }

                    var temporary = Convert.ToHexString(Guid.NewGuid().ToByteArray()).Substring(0, 10);
                    user["Password"] = temporary;
                    AddStep(user, "ResetPassword", true);
                    Console.WriteLine($"SMS to {user["RecoveryPhone"]["LocalPhoneNumber"]}: your temporary password is {temporary}");
                    return Results.Ok();
                });
            });
            // The same by user name and the phone number on the account; the outcome is named
            // in "result".
            app.MapPost("api/recovery/reset-password/sms", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    IResult Result(string result) => Store.Json(c, new JsonObject { ["result"] = result });
                    var org = HeaderOrganization(store, c);
                    var user = org == null ? null : store.UserByName(((string)body?["username"])?.Trim(), (string)org["ShortName"]);
                    if (user == null)
                    {
                        return Result("UserNotFound");
                    }

                    if (!(bool)user["Profile"]["IsActive"])
                    {
                        return Result("UserInactive");
                    }

                    if (Time(user["PasswordLockoutEnd"]) > DateTimeOffset.UtcNow)
                    {
                        return Result("UserLockedOut");
                    }

                    var number = new string(((string)body["localPhoneNumber"] ?? "").Where(char.IsDigit).ToArray());
                    if (user["RecoveryPhone"] == null
                        || (string)user["RecoveryPhone"]["LocalPhoneNumber"] != number
                        || !string.Equals((string)user["RecoveryPhone"]["ISO3166CountryCode"], (string)body["iso3166CountryCode"], StringComparison.OrdinalIgnoreCase))
                    {
                        return Result("PhoneNumberNotRecognised");
                    }

                    var temporary = Convert.ToHexString(Guid.NewGuid().ToByteArray()).Substring(0, 10);
                    user["Password"] = temporary;
                    AddStep(user, "ResetPassword", true);
                    Console.WriteLine($"SMS to {number}: your temporary password is {temporary}");
                    return Result("Success");
                });
            });

            // Content events for the insights service: kept with the caller, when signed in.
            app.MapPost("api/events/content", async (HttpContext c) =>
            {
                var body = await Store.ReadBody(c);
                return Locked(store, () =>
                {
                    var events = store.Data["ContentEvents"] ??= new JsonArray();
                    events.AsArray().Add(new JsonObject { ["UserId"] = store.Caller(c)?["Id"]?.DeepClone(), ["Event"] = body, ["Received"] = Store.Now() });
                    return Results.Ok();
                });
            });
        }

        /// <summary>
        /// The user's onboarding steps, each marked with the app package that asks for them.
        /// </summary>
        private static JsonArray Steps(JsonObject user, string packageName) =>
            new JsonArray(user["Steps"].AsArray().Select(s =>
            {
                var step = s.DeepClone().AsObject();
                step["PackageName"] = packageName;
                return (JsonNode)step;
            }).ToArray());

        private static void RemoveStep(JsonObject user, string step)
        {
            var steps = user["Steps"].AsArray();
            foreach (var item in steps.Where(s => (string)s["OnboardingStep"] == step).ToList())
            {
                steps.Remove(item);
            }
        }

        private static void AddStep(JsonObject user, string step, bool required)
        {
            RemoveStep(user, step);
            var steps = user["Steps"].AsArray();
            steps.Add(new JsonObject { ["Index"] = steps.Count, ["OnboardingStep"] = step, ["Required"] = required, ["Skipped"] = false });
        }
    }
}
