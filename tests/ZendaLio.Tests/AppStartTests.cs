/*
 * Starts the app twice through the shared Phone fixture and checks its screens. The first run uses
 * the shared server, and no update prompt may appear. The second run uses a server of its own,
 * started with a latest version of 100.0, so the update dialog appears with a link to that
 * server's download page. The test then fetches that page as a browser would and expects OK.
 */
using System;
using System.Net;
using System.Net.Http;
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
            // The download page is asked for as a browser does, with no token.
            var download = HttpStatusCode.OK;
            // Here [1] is the screen after tap 1, [2] the one after the pause and redraw where the
            // dialog shows, and [3] the one after OK. The closing action runs after that screen,
            // while ZENDALIO_TABAPIURL still names this run's own server.
            var offered = _phone.RunOnOwnServer(new[] { "--LatestVersion", "100.0" }, "tap 1", (Action)(() => Thread.Sleep(1500)), "", "tap {[OK]}",
                (Action)(() => download = new HttpClient().GetAsync(Environment.GetEnvironmentVariable("ZENDALIO_TABAPIURL") + "files/download.html").Result.StatusCode));

            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[1]);
            Assert.Matches(@"\d+ entry  ", screens[1]);
            Assert.Matches(@"\d+ button \[", screens[1]);
            Assert.DoesNotContain("Update available", string.Join("", screens));
            Assert.StartsWith("dialog \"Update available\"", offered[2]);
            Assert.Matches(@"\[device\] open http://127\.0\.0\.1:\d+/files/download\.html", offered[2]);
            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", offered[3]);
            Assert.Equal(HttpStatusCode.OK, download);
        }
    }
}
