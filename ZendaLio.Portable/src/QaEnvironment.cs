/*
 * Uses fixed QA service addresses, matching the production set. The web pages get the hidenav
 * query through AppendHideNav, and the API roots are returned unchanged.
 */
using Flurl;

namespace ZendaLio.Portable
{
    public class QaEnvironment : Environment
    {
        public override EnvironmentKey Key => EnvironmentKey.QA;
        public override string TabApiUrl => "https://api.qa-env.example/";
        public override string LockerApiUrl => "https://lockerapi.qa-env.example/";
        public override string AnalyticsApiUrl => "https://insights-api.qa-env.example";
        public override string ForgotPasswordUrl => AppendHideNav("https://login.qa-env.example/client/account/forgotpassword");
        public override string RegisterUrl => AppendHideNav("https://login.qa-env.example/client/account/register");
    }
}
