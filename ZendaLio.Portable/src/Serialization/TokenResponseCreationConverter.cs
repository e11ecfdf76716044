/*
 * Builds a TokenResponse by copying known keys one at a time, each only when present, so absent
 * keys leave the property as TokenResponse initializes it. ContainsKey and the indexer compare
 * keys case-sensitively, unlike the GetValue calls in the other converters. Writing is disabled,
 * so this converter only reads. After Create returns, the base converter still populates the
 * instance from the same JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Serialization
{
    public class TokenResponseCreationConverter : TypedCreationConverter<TokenResponse>
    {
        public override bool CanWrite => false;

        public override TokenResponse Create(Type objectType, JObject jObject)
        {
            if (jObject == null)
            {
                return null;
            }

            var tokenResponse = new TokenResponse();

            string accessTokenKey = "access_token";
            // ToString on a JSON null token yields an empty string, so a key that is present but
            // null sets AccessToken to "" rather than null.
            if (jObject.ContainsKey(accessTokenKey)) tokenResponse.AccessToken = jObject[accessTokenKey].ToString();

            string refreshTokenKey = "refresh_token";
            if (jObject.ContainsKey(refreshTokenKey)) tokenResponse.RefreshToken = jObject[refreshTokenKey].ToString();

            string tokenTypeKey = "token_type";
            if (jObject.ContainsKey(tokenTypeKey)) tokenResponse.TokenType = jObject[tokenTypeKey].ToString();

            string expiresKey = "expires_in";
            // A JSON null casts to null and becomes 0. A non-numeric string makes the cast throw.
            if (jObject.ContainsKey(expiresKey)) tokenResponse.ExpiresIn = (int?)jObject[expiresKey] ?? 0;

            string userNameKey = "userName";
            if (jObject.ContainsKey(userNameKey)) tokenResponse.UserName = jObject[userNameKey].ToString();

            string userIdKey = "userId";
            if (jObject.ContainsKey(userIdKey)) tokenResponse.UserId = jObject[userIdKey].ToString();

            string orgShortNameKey = "orgShortName";
            if (jObject.ContainsKey(orgShortNameKey)) tokenResponse.OrgShortName = jObject[orgShortNameKey].ToString();

            string pendingRegistration = "pendingRegistration";
            if (jObject.ContainsKey(pendingRegistration)) tokenResponse.PendingRegistration = (bool?)jObject[pendingRegistration] ?? false;

            string issuedKey = ".issued";
            if (jObject.ContainsKey(issuedKey)) tokenResponse.Issued = jObject[issuedKey].ToString();

            string expiresDateKey = ".expires";
            if (jObject.ContainsKey(expiresDateKey)) tokenResponse.Expires = jObject[expiresDateKey].ToString();

            string onboardingStepsKey = "onboardingSteps";
            if (jObject.ContainsKey(onboardingStepsKey))
            {
                // Value<string> reads the field as text, so the steps are expected as a JSON
                // string holding a serialized array, which is deserialized in a second pass.
                var onboardingStepJson = jObject.Value<string>(onboardingStepsKey);
                // A JSON null here gives null, so OnboardingSteps is left unset.
                if (onboardingStepJson != null)
                {
                    tokenResponse.OnboardingSteps = JsonConvert.DeserializeObject<IEnumerable<UserOnboardingStep>>(onboardingStepJson);
                }
            }

            return tokenResponse;
        }
    }
}
