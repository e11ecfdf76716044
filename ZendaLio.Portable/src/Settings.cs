using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace ZendaLio.Portable
{
    /// <summary>
    /// The app's build settings, read once from the settings.json shipped inside this assembly.
    /// A setting missing from the file reads as null, false or a pattern that matches nothing. An
    /// environment variable ZENDALIO_ and the setting's name in capitals (ZENDALIO_TABAPIURL)
    /// overrides a text setting, so that a run can point the app at another server.
    /// </summary>
    public static class Settings
    {
        private static readonly JObject Values = Load();

        public static string TabApiUrl => Get("TabApiUrl");
        public static string LockerApiUrl => Get("LockerApiUrl");
        public static string AnalyticsApiUrl => Get("AnalyticsApiUrl");
        public static string ForgotPasswordUrl => Get("ForgotPasswordUrl");
        public static string RegisterUrl => Get("RegisterUrl");

        /// <summary>
        /// Matches the host names of the app's own servers, whose requests carry the user's token.
        /// </summary>
        public static Regex TabUrlRegex { get; } = new Regex(Get("TabUrlPattern") ?? "(?!)", RegexOptions.IgnoreCase);

        public static bool EnablePush => Values.Value<bool?>("EnablePush") ?? false;
        public static bool EnablePermissionsPage => Values.Value<bool?>("EnablePermissionsPage") ?? false;
        public static string NoLoginUsername => Get("NoLoginUsername");
        public static string NoLoginPassword => Get("NoLoginPassword");
        public static string OrgShortName => Get("OrgShortName");
        public static string LoginTextColor => Get("LoginTextColor");

        /// <summary>
        /// The accent colour of the app's notifications; the default when the file sets none.
        /// </summary>
        public static string NotificationColor => Get("NotificationColor") ?? DefaultNotificationColor;
        public const string DefaultNotificationColor = "#000000";

        /// <summary>
        /// The push service's app key and secret; none are shipped.
        /// </summary>
        public static string PushAppKey => Get("PushAppKey");
        public static string PushAppSecret => Get("PushAppSecret");

        private static string Get(string name) => System.Environment.GetEnvironmentVariable("ZENDALIO_" + name.ToUpperInvariant()) ?? Values.Value<string>(name);

        private static JObject Load()
        {
            var assembly = typeof(Settings).GetTypeInfo().Assembly;
            using (var stream = assembly.GetManifestResourceStream("ZendaLio.Portable.settings.json"))
            {
                if (stream == null)
                {
                    return new JObject();
                }

                using (var reader = new StreamReader(stream))
                {
                    return JObject.Parse(reader.ReadToEnd());
                }
            }
        }
    }
}
