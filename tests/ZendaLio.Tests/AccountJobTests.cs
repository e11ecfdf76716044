/*
 * Scripts a user's steps through the shared Phone and checks the screen texts that Run gives back,
 * counted from the start or from the end. Login and BobLogin begin with Workspace's steps, so
 * every test that uses them goes through the workspace form first.
 */
using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// The first jobs, as a user does them in the host against the server stand-in (workspace
    /// harbour, users in stubs/TabApi/data.json): workspace (after agreeing to push
    /// notifications), login, logout, and the errors that the workspace and login forms give.
    /// </summary>
    [Collection(Phone.Name)]
    public class AccountJobTests
    {
        /// <summary>
        /// Internal, so other tests in this assembly can start from these scripts; BobLogin differs
        /// from Login only in its user and password.
        /// </summary>
        internal static readonly string[] Workspace = { "tap 1", "type 4 harbour", "tap 5" };
        internal static readonly string[] Login = Workspace.Concat(new[] { "tap 3", "type 2 alice", "type 4 Harbour-2026", "tap 5" }).ToArray();
        internal static readonly string[] BobLogin = Workspace.Concat(new[] { "tap 3", "type 2 bob", "type 4 Lighthouse-77", "tap 5" }).ToArray();

        readonly Phone _phone;

        /// <summary>
        /// xUnit hands each test class in the collection the same Phone.
        /// </summary>
        public AccountJobTests(Phone phone) => _phone = phone;

        [Fact]
        public void AKnownWorkspaceLoadsItsBuildAndWelcomesTheUser()
        {
            var screens = _phone.Run(Workspace);

            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.WelcomePage", screens.Last());
        }

        [Fact]
        public void LoginReachesTheAppShellWithTheWorkspacesMenu()
        {
            var screens = _phone.Run(Login.Append("tap 1").ToArray());

            // The extra tap 1 after login leads from this details page, the next-to-last screen,
            // to the menu, the last screen.
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Harbour\"", screens[^2]);
            Assert.StartsWith("Xamarin.Forms.ContentPage \"Menu\"", screens[^1]);
            Assert.Contains("row    \"News\"", screens[^1]);
            Assert.Contains("button [Logout]", screens[^1]);
        }

        [Fact]
        public void LogoutAsksThenReturnsToTheLoginScreen()
        {
            var screens = _phone.Run(Login.Concat(new[] { "tap 1", "tap {[Logout]}", "tap 2" }).ToArray());

            // Tapping Logout raises this dialog, and tap 2 answers it, which leads back to the
            // login page.
            Assert.StartsWith("dialog \"Are you sure you want to logout\"", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.LoginPage", screens[^1]);
            Assert.Contains("button [Sign in] (disabled)", screens[^1]);
        }

        [Fact]
        public void TheWorkspaceFormRefusesAnEmptyOrUnknownName()
        {
            var screens = _phone.Run("tap 1", "tap 5", "type 4 nowhere", "tap 5");

            // Screens[2] follows the second step, a tap 5 with the field still empty; screens[4]
            // follows the tap 5 after nowhere was typed.
            Assert.Contains("label  \"Enter workspace name\"", screens[2]);
            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[4]);
            Assert.Contains("label  \"Workspace unrecognised\"", screens[4]);
        }

        [Fact]
        public void TheLoginFormWantsBothFieldsAndRefusesAWrongPassword()
        {
            var screens = _phone.Run(Workspace.Concat(new[] { "tap 3", "type 2 alice", "type 4 Lighthouse-77", "tap 5" }).ToArray());

            // Screens[5] follows the fifth step, where only the user is typed; screens[7] follows
            // the last tap 5, with bob's password given for alice.
            Assert.Contains("button [Sign in] (disabled)", screens[5]);
            Assert.StartsWith("ZendaLio.Forms.Views.LoginPage", screens[7]);
            Assert.Contains("label  \"User or password incorrect\"", screens[7]);
        }
    }
}
