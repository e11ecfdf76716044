/*
 * Drives the signed-in app through the Phone fixture shared by the collection and checks the
 * screens it prints. Each test signs in with AccountJobTests.Login, then sends taps, pushes, links
 * or back presses, and reads the resulting screen dumps counting back from the last. Content is
 * reached by its position in lists or directly by id under the App address. One test also runs
 * against its own server with a rewritten data file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// The content screens, as alice opens them in the signed-in app: from the menu, a list row, a
    /// link widget or a notification's link.
    /// </summary>
    [Collection(Phone.Name)]
    public class ContentJobTests
    {
        /// <summary>
        /// Pushing this address plus a content id, as in "push " + App + "9", opens that content
        /// the way a notification's link does.
        /// </summary>
        const string App = "https://harbour.example/a/6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b/Content/";

        readonly Phone _phone;

        public ContentJobTests(Phone phone) => _phone = phone;

        /// <summary>
        /// Login's steps come first, so every run starts signed in; Cast lets them join the object
        /// array, which may also hold actions.
        /// </summary>
        static object[] SignedIn(params object[] commands) => AccountJobTests.Login.Cast<object>().Concat(commands).ToArray();

        [Fact]
        public void APageShowsItsWidgetsInOrderSharesAndOpensALinkedContent()
        {
            var screens = _phone.Run(SignedIn("link https://harbour.example/help", "tap 7", "tap 5"));

            // The link command reaches the device as a VIEW intent for the help address.
            Assert.Contains("[device] start android.intent.action.VIEW https://harbour.example/help", screens[^4]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Harbour\"", screens[^3]);
            Assert.Contains("web    Welcome to the Harbour staff app.", screens[^3]);

            var home = screens[^3];
            var widgets = new[]
            {
                "image  http://127.0.0.1:", "label  \"Welcome to Harbour\"", "web    Welcome to the Harbour staff app.",
                "label  \"Our harbour office\"", "label  \"The canteen reopens\"", "label  \"Staff handbook\"",
                "web    <p>Questions? Write to", "media  VideoView http://127.0.0.1:", "(quay.mp4) \"The quay in one minute\"",
                "media  AudioView http://127.0.0.1:", "(welcome.mp3) \"A word from the harbour master\"", "label  \"Share this post\"",
            };
            // Sorting the widgets by where they occur in the page gives back the same array only
            // if they appear in this order. A missing widget would sort first with IndexOf -1,
            // which the next assertion rules out.
            Assert.Equal(widgets.OrderBy(w => home.IndexOf(w)), widgets);
            Assert.DoesNotContain(widgets, w => home.IndexOf(w) < 0);
            // Share reports its title, text and address joined by spaces, so the double space
            // means the text is empty.
            Assert.Contains("[device] share Welcome to Harbour  https://harbour.example/share/welcome", home);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"The canteen reopens\"", screens[^1]);

            // Media on another host are played from their own address, without the sign-in token.
            var data = Path.Combine(Directory.CreateTempSubdirectory().FullName, "data.json");
            // Copies the test data with the two media paths moved to another host, and the run on
            // its own server serves that copy.
            File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")).Replace("~/files/quay.mp4", "https://media.example/quay.mp4").Replace("~/files/welcome.mp3", "https://media.example/welcome.mp3"));
            var elsewhere = _phone.RunOnOwnServer(new[] { "--data", data }, AccountJobTests.Login);
            // Unlike the local podcast address, which carries access_token, these addresses stay
            // exactly as written.
            Assert.Contains("media  VideoView https://media.example/quay.mp4 (quay.mp4)", elsewhere[^1]);
            Assert.Contains("media  AudioView https://media.example/welcome.mp3 (welcome.mp3)", elsewhere[^1]);
        }

        [Fact]
        public void AnAcknowledgementIsGivenThenWithdrawnAsTheServerAnswers()
        {
            var screens = _phone.Run(SignedIn("push " + App + "9", "tap 5", "tap 6"));

            Assert.Contains("label  \"RSVP to this event\"", screens[^3]);
            Assert.Contains("button [I will take part]", screens[^3]);
            Assert.Contains("label  \"You're going to this event\"", screens[^2]);
            Assert.Contains("button [Undo]", screens[^2]);
            Assert.Contains("button [I will take part]", screens[^1]);
        }

        [Fact]
        public void AnAcknowledgementFilledMeanwhileIsRefusedAsFull()
        {
            // The action runs between the push and the tap, so bob fills the acknowledgement while
            // alice's screen still offers the button.
            var screens = _phone.Run(SignedIn("push " + App + "13",
                (Action)(() => _phone.Send("bob", "Lighthouse-77", HttpMethod.Put, "api/app/6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b/content/13/acknowledgement").EnsureSuccessStatusCode()),
                "tap 5"));

            Assert.Contains("button [Enter the raffle]", screens[^2]);
            Assert.Contains("label  \"The competition is now closed\"", screens[^1]);
            Assert.Contains("label  \"Sorry, this competition is full\"", screens[^1]);
            // Removing the disabled Post button first means no other button may remain on the
            // page.
            Assert.DoesNotContain("button [", screens[^1].Replace("button [Post] (disabled)", ""));
        }

        [Fact]
        public void AnAcknowledgementTheUserIsNotAskedForShowsNoButton()
        {
            var screens = _phone.Run(SignedIn("push " + App + "14"));

            Assert.Contains("label  \"You can't respond to this post\"", screens[^1]);
            Assert.DoesNotContain("button [", screens[^1].Replace("button [Post] (disabled)", ""));
        }

        [Fact]
        public void AnImageRowOpensThePictureModallyAndBackClosesIt()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 4", "back"));

            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Team photo\"", screens[^2]);
            Assert.Contains("image  http://127.0.0.1:", screens[^2]);
            Assert.Contains("/files/team.png", screens[^2]);
            Assert.Contains("label  \"The whole team at the summer party.\"", screens[^2]);
            // The picture page has no menu toolbar, as it is shown modally.
            Assert.DoesNotContain("toolbar [menu]", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"News\"", screens[^1]);
        }

        [Fact]
        public void AnAudioContentShowsItsPlayer()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 5"));

            // The local file address carries the sign-in token as its access_token query.
            Assert.Matches(@"media  AudioView http://127\.0\.0\.1:\d+/files/podcast\.mp3\?access_token=\w+ \(podcast\.mp3\) ""This week: the new ferry timetable\.""", screens[^1]);
        }

        [Fact]
        public void AFileIsDownloadedShownAndOpenedAgainAfterComingBack()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 6", "tap 4", "tap 4"));

            Assert.Matches(@"web    /.+/handbook\.pdf", screens[^3]);
            Assert.Contains("[device] start android.intent.action.CREATE_DOCUMENT", screens[^3]);
            // The newline right after the label shows that the button is not marked (disabled)
            // once the file is downloaded.
            Assert.Contains("button [Open file]\n", screens[^2]);
            Assert.Contains("[device] start android.intent.action.CREATE_DOCUMENT", screens[^2]);
        }

        [Fact]
        public void AFileTheServerDoesNotHaveShowsTheErrorWithRetry()
        {
            var screens = _phone.Run(SignedIn("push " + App + "15"));

            Assert.Contains("label  \"The file could not be downloaded. Check your connection and try again.\"", screens[^1]);
            Assert.Contains("button [Retry]", screens[^1]);
            // Open file stays disabled next to the Retry button while no file has been downloaded.
            Assert.Contains("button [Open file] (disabled)", screens[^1]);
        }

        [Fact]
        public void AContactContentShowsTheContactCard()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 5", "tap 6"));

            Assert.Contains("label  \"Harbour office\"", screens[^2]);
            Assert.Matches(@"image  http://127\.0\.0\.1:\d+/files/harbour\.png", screens[^2]);
            Assert.Contains("entry  \"office@harbour.example\"", screens[^2]);
            Assert.Contains("label  \"Quay 3\"", screens[^2]);
            Assert.Contains("button [Telephone: +44 20 7946 0000]", screens[^1]);
        }

        [Fact]
        public void ContentOpenedRightAfterTheFirstSignInIsShownOnce()
        {
            // If the content opened right after sign-in were shown twice, back would reveal the
            // canteen page again instead of News.
            var screens = _phone.Run(SignedIn("push " + App + "2", "tap 3", "back"));

            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"The canteen reopens\"", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"News\"", screens[^1]);
        }
    }
}
