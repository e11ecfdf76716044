/*
 * Uses fixed production service addresses. The forgot-password and register pages pass through
 * AppendHideNav, which adds hidenav=true; the API roots are used as written.
 */
using Flurl;

namespace ZendaLio.Portable
{
    public class ProductionEnvironment : Environment
    {
        public override EnvironmentKey Key => EnvironmentKey.Production;
        public override string TabApiUrl => "https://api.prod-env.example/";
        public override string LockerApiUrl => "https://lockerapi.prod-env.example/";
        public override string AnalyticsApiUrl => "https://insights-api.analytics-env.example/";
        public override string ForgotPasswordUrl => AppendHideNav("https://login.prod-env.example/client/account/forgotpassword");
        public override string RegisterUrl => AppendHideNav("https://login.prod-env.example/client/account/register");
    }
}
