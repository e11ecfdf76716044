/*
 * Checks what the app does with notification links, whether a push command hands them over while
 * the app runs or RunFrom starts the app with one. The cases cover a link before sign-in, after
 * sign-in and after logout. The last test checks that a sign-in registers the device for push and
 * sets its tags.
 */
using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// A tapped notification: the host hands it to the app's notification listener, which links to
    /// it in the running app or starts the app with it; and the device's push registration.
    /// </summary>
    [Collection(Phone.Name)]
    public class PushJobTests
    {
        /// <summary>
        /// A push command carrying a news content link. The start-up test below strips the push
        /// prefix to pass the link alone.
        /// </summary>
        const string NewsNotification = "push https://harbour.example/a/6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b/Content/2";

        readonly Phone _phone;

        public PushJobTests(Phone phone) => _phone = phone;

        [Fact]
        public void ATappedNotificationOpensItsContentInTheSignedInApp()
        {
            var screens = _phone.Run(AccountJobTests.Login.Append(NewsNotification).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"News\"", screens[^1]);
            Assert.Contains("The canteen reopens", screens[^1]);
        }

        [Fact]
        public void ANotificationCenterLinkOpensTheNotificationsInTheAppShell()
        {
            var screens = _phone.Run(AccountJobTests.Login.Append("push https://harbour.example/NotificationCenter").ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.NotificationCenter", screens[^1]);
        }

        [Fact]
        public void ANotificationTappedBeforeSignInAsksForTheWorkspaceThenOpensItsContentAfterSignIn()
        {
            // The notification takes the place of Login's first command, so screens[1] is what the
            // notification brings up, and the rest of Login signs in.
            var screens = _phone.Run(new[] { NewsNotification }.Concat(AccountJobTests.Login.Skip(1)).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[1]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"News\"", screens[^1]);
        }

        [Fact]
        public void AnAppStartedFromANotificationOpensItsContentAfterSignIn()
        {
            // Started from the link, the app still goes through sign-in, with the welcome page at
            // screens[3], before the content opens.
            var screens = _phone.RunFrom(NewsNotification.Substring("push ".Length), AccountJobTests.Login);

            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.WelcomePage", screens[3]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"News\"", screens[^1]);
            Assert.Contains("The canteen reopens", screens[^1]);
        }

        [Fact]
        public void ANotificationCenterLinkAfterLogoutLeadsBackToTheLogin()
        {
            // After logging out, the link plus an empty redraw must end on the login page rather
            // than the notification centre.
            var screens = _phone.Run(AccountJobTests.Login.Concat(new[] { "tap 1", "tap {[Logout]}", "tap 2", "push https://harbour.example/NotificationCenter", "" }).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.LoginPage", screens[^1]);
        }

        [Fact]
        public void TheDeviceRegistersForPushOnceTheUserAgreesAndTagsTheUserAndApps()
        {
            var screens = _phone.Run(AccountJobTests.Login);

            // screens[0] is the screen before any command, which already shows push switched on.
            // ^2 is the second-to-last screen of the Login script, where the tags appear.
            Assert.StartsWith("ZendaLio.Forms.Views.PermissionsPage", screens[0]);
            Assert.Contains("[device] push notifications on", screens[0]);
            Assert.Contains("[device] push tags 1, Harbour Staff", screens[^2]);
        }
    }
}
