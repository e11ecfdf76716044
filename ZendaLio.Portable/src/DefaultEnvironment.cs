/*
 * Reads every address from Settings instead of fixed strings. Only the forgot-password and
 * register pages get the hidenav query added.
 */
using Flurl;

namespace ZendaLio.Portable
{
    public class DefaultEnvironment : Environment
    {
        public override EnvironmentKey Key => EnvironmentKey.Default;
        public override string TabApiUrl => Settings.TabApiUrl;
        public override string LockerApiUrl => Settings.LockerApiUrl;
        public override string AnalyticsApiUrl => Settings.AnalyticsApiUrl;
        public override string ForgotPasswordUrl => AppendHideNav(Settings.ForgotPasswordUrl);
        public override string RegisterUrl => AppendHideNav(Settings.RegisterUrl);
    }
}
