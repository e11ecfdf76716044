using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// A tapped notification: the host hands its link to the main activity, which links to it.
    /// </summary>
    [Collection(Phone.Name)]
    public class PushJobTests
    {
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
        public void ANotificationTappedBeforeSignInAsksForTheWorkspaceFirst()
        {
            var screens = _phone.Run(NewsNotification);

            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[^1]);
        }
    }
}
