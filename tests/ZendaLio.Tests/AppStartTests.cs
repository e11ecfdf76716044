using System;
using System.Threading;
using Xunit;

namespace ZendaLio.Tests
{
    [Collection(Phone.Name)]
    public class AppStartTests
    {
        readonly Phone _phone;

        public AppStartTests(Phone phone) => _phone = phone;

        [Fact]
        public void TheAppStartsOnTheWorkspacePageOnceThePushQuestionIsAnswered()
        {
            var screens = _phone.Run("tap 1", (Action)(() => Thread.Sleep(1500)), "");
            // The app's version is the running program's: here the test host's, below 100.
            var offered = _phone.RunOnOwnServer(new[] { "--LatestVersion", "100.0" }, "tap 1", (Action)(() => Thread.Sleep(1500)), "", "tap {[OK]}");

            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[1]);
            Assert.Matches(@"\d+ entry  ", screens[1]);
            Assert.Matches(@"\d+ button \[", screens[1]);
            Assert.DoesNotContain("Update available", string.Join("", screens));
            Assert.StartsWith("dialog \"Update available\"", offered[2]);
            Assert.Matches(@"\[device\] open http://127\.0\.0\.1:\d+/files/download\.html", offered[2]);
            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", offered[3]);
        }
    }
}
