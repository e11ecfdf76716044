/*
 * Each test hands the shared phone a script of commands, prefixed by the sign-in steps, and checks
 * the screens it returns as text. There is one screen per command, counted from the end so the
 * sign-in steps don't shift the indexes. A screen line gives an element's number, its kind (row,
 * button, entry, label, picker, web, media) and its text. The tests walk lists, an RSS feed, post
 * forms and web pages from the menu, and the post-form test picks files it first writes to a
 * temporary folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// Lists, RSS, post forms and web content, as alice opens them from the menu of the signed-in
    /// app. The posts go to Crew notices, a list in News whose rows no other test taps, so that
    /// News keeps its rows.
    /// </summary>
    [Collection(Phone.Name)]
    public class ListFormWebJobTests
    {
        readonly Phone _phone;

        public ListFormWebJobTests(Phone phone) => _phone = phone;

        /// <summary>
        /// Login's items are cast to object so they can be joined with the extra commands into the
        /// one object array that Run takes.
        /// </summary>
        static object[] SignedIn(params object[] commands) => AccountJobTests.Login.Cast<object>().Concat(commands).ToArray();

        [Fact]
        public void AnRssFeedListsItsItemsAndAnItemOpensItsWebPage()
        {
            // screens[^2] is the feed after "tap 8" and screens[^1] the item page after "tap 3".
            var screens = _phone.Run(SignedIn("tap 1", "tap 8", "tap 3"));

            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Company blog\"", screens[^2]);
            Assert.Contains("  3 row    \"New ferry joins the fleet | ", screens[^2]);
            Assert.Contains("  4 row    \"Winter timetable | ", screens[^2]);
            // No button line means the feed offers no post button.
            Assert.DoesNotContain("button [", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"New ferry joins the fleet\"", screens[^1]);
            Assert.Contains("web    https://blog.harbour.example/new-ferry", screens[^1]);
        }

        [Fact]
        public void AListShowsItsHeroAboveItsRowsAndTheHeroOpensItsContent()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 12"));

            // The hero is numbered 12 as a header and is not repeated among the rows.
            Assert.Matches("12 header \".*Fire drill on Friday", screens[^2]);
            Assert.DoesNotContain("row    \"Fire drill on Friday", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Fire drill on Friday\"", screens[^1]);
        }

        [Fact]
        public void AListOfEachLayoutShowsItsRows()
        {
            // With one screen per command, the nine commands after sign-in put the four lists at
            // screens[^7] (tap 8), [^5] (tap 9), [^3] (tap 10) and [^1] (tap 11), and the even
            // offsets are the "back" steps.
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 8", "back", "tap 9", "back", "tap 10", "back", "tap 11"));

            Assert.Contains("row    \"The canteen reopens | 11/20/2026\"", screens[^7]);
            Assert.Contains("  3 row    \"Safety briefing | Watch video | 10/05/2026\"", screens[^5]);
            Assert.Contains("  3 row    \"Team photo | 11/10/2026\"", screens[^3]);
            Assert.Contains("  4 row    \"Timetables | 09/01/2026\"", screens[^1]);
        }

        [Fact]
        public void AListThatLetsTheUserPublishOpensItsPostFormFromItsButton()
        {
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 13"));

            Assert.Contains(" 13 button [Post news]", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.PostFormPage \"Post news\"", screens[^1]);
            Assert.Contains("entry  \"\" (What happened?)", screens[^1]);
            Assert.Contains("entry  \"\" (Tell your colleagues)", screens[^1]);
            Assert.Contains("button [Publish]", screens[^1]);
        }

        [Fact]
        public void APostSentFromTheFormAppearsAtTheTopOfItsList()
        {
            // The files are written first so the pick steps have real paths to hand over.
            var folder = Directory.CreateTempSubdirectory().FullName;
            var video = Path.Combine(folder, "crossing.mp4");
            var file = Path.Combine(folder, "rota.txt");
            File.WriteAllText(video, "a video");
            File.WriteAllText(file, "Crew rota for December");
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 8", "tap {[Post a notice]}", "type 3 Life jackets are checked on Friday",
                "tap {picker}", "tap {[Deck]}", "tap {) Yes}", "type {(Search people)} er", "", "tap {Bob Okafor}", "type {(Search teams)} crew", "", "tap {Deck crew}",
                "pick " + video, "tap {Add a video}", "tap {[Choose from library]}", "pick " + file, "tap {Add a file}", "tap {check  [}", "tap {[Post]}", "tap {[OK]}", "tap 3"));

            // Counting back through the 23 commands: screens[^20] is the form just opened, [^18]
            // the area picker, [^14] the people found for "er" after the empty step, [^5] the
            // filled form, [^4] the form after ticking the box, [^3] the dialog after Post, [^2]
            // the list after OK and [^1] the new post.
            Assert.Contains("  5 picker [] (Choose an area)", screens[^20]);
            Assert.Contains("button [Engine room]", screens[^18]);
            Assert.Contains("row    \"Alice Moreau\"\n 12 row    \"Bob Okafor\"", screens[^14]);
            Assert.Contains("  5 picker [Deck] (Choose an area)\n  6 label  \"Needs a follow-up?\"\n  7 radio  (x) Yes\n  8 radio  ( ) No", screens[^5]);
            Assert.Contains("entry  \"Bob Okafor\" (Search people)\n 11 label  \"Team\"\n 12 entry  \"Deck crew\" (Search teams)\n 13 button []\n    media  VideoView file://" + video, screens[^5]);
            Assert.Contains(" 15 label  \"rota.txt\"", screens[^5]);
            Assert.Contains("check  [x]", screens[^4]);
            Assert.StartsWith("dialog \"Posted\"\n  1 label  \"Your post is at the top of Crew notices.\"", screens[^3]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Crew notices\"", screens[^2]);
            Assert.Contains("  3 row    \"Life jackets are checked on Friday | ", screens[^2]);
            Assert.Contains("  4 row    \"The canteen reopens | ", screens[^2]);
            // The chosen values come back as web lines on the post, and the video is served over
            // http with an access token in its address.
            Assert.Contains("    web    Area: Deck\n    web    Needs a follow-up?: Yes\n    web    Follow-up by: Bob Okafor\n    web    Team: Deck crew\n    web    Urgent: Yes\n    media  VideoView http", screens[^1]);
            Assert.Contains(".mp4?access_token=", screens[^1]);
            Assert.Contains("(crossing.mp4)", screens[^1]);
            Assert.Contains("  4 label  \"rota.txt\"", screens[^1]);
        }

        [Fact]
        public void AFollowUpAsksWhoOnlyOnceChosenAndAnAreaLeftUnchosenShowsTheFormsError()
        {
            // Here screens[^4] follows the typed text, [^3] choosing Yes, [^2] choosing No and
            // [^1] tapping Post with no area chosen.
            var screens = _phone.Run(SignedIn("tap 1", "tap 2", "tap 8", "tap {[Post a notice]}", "type 3 Gangway closed at noon", "tap {) Yes}", "tap {) No}", "tap {[Post]}"));

            Assert.DoesNotContain("Follow-up by", screens[^4]);
            Assert.Contains("  7 radio  (x) Yes\n  8 radio  ( ) No\n  9 label  \"Follow-up by\"\n 10 entry  \"\" (Search people)", screens[^3]);
            Assert.DoesNotContain("Follow-up by", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.PostFormPage \"Post a notice\"", screens[^1]);
            Assert.Contains("  5 picker [] (Choose an area)\n  6 label  \"Choose the area\"", screens[^1]);
        }

        [Fact]
        public void AFormsTextFieldReadsItsDefaultText()
        {
            // Reads a form field straight from JSON, so it checks the model's DefaultValue mapping
            // without the phone.
            var field = Newtonsoft.Json.JsonConvert.DeserializeObject<ZendaLio.Portable.Models.FormElement>("{ \"Type\": \"TextEntry\", \"Id\": 1, \"DefaultValue\": \"Gangway\" }");

            Assert.Equal("Gangway", field.DefaultValue);
        }

        [Fact]
        public void AFormFromTheMenuShowsItsOwnErrorForAnEmptyRequiredFieldAndIsNewOnceSent()
        {
            // Its posts go to News, on a server of its own: the other tests' News keeps its rows.
            // Eleven more give News a second page, which News opened again shows once.
            var more = Enumerable.Range(1, 11).SelectMany(i => new[] { $"type 4 Ferry notice {i}", "tap {[Publish]}", "tap {[OK]}" }).ToArray();
            var screens = _phone.RunOnOwnServer(new string[0], SignedIn(new[] { "tap 1", "tap 9", "tap 9", "type 4 Wet paint on quay 2", "tap {[Publish]}", "tap {[OK]}", "tap {[Publish]}" }
                .Concat(more).Concat(new[] { "tap 1", "tap {News}", "", "tap 1", "tap {Home}", "tap 1", "tap {News}", "" }).ToArray()));
            // The screens that the posts and the steps after them add behind the empty form's error:
            // one a post's command, and eight steps where two stood before.
            var sent = more.Length + 6;

            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Post news\"", screens[^(7 + sent)]);
            Assert.Contains("  4 entry  \"\" (What happened?)\n  5 label  \"Give your story a headline\"", screens[^(7 + sent)]);
            Assert.StartsWith("dialog \"Posted\"\n  1 label  \"Your post is at the top of News.\"", screens[^(5 + sent)]);
            Assert.Contains("  4 entry  \"\" (What happened?)\n  5 label  \"Story\"", screens[^(4 + sent)]);
            Assert.Contains("  5 label  \"Give your story a headline\"", screens[^(3 + sent)]);
            // screens[^7] is News opened from the menu, and screens[^6], one step later, lists
            // Staff feed.
            Assert.Single(screens[^7].Split('\n'), line => line.Contains("Wet paint on quay 2"));
            Assert.Contains("row    \"Staff feed | ", screens[^6]);
            // screens[^1] is News opened again after Home, where Staff feed appearing once shows
            // its rows are not duplicated.
            Assert.Single(screens[^1].Split('\n'), line => line.Contains("Staff feed"));
        }

        [Fact]
        public void AWebPageClosesThroughItsCloseLinkAndOneForTheBrowserOpensThere()
        {
            // After sign-in, screens[^7] follows the first close link, [^3] is "tap 4" opening
            // Timetables from the local server, [^2] the second close link and [^1] "tap 3".
            var screens = _phone.Run(SignedIn("tap 1", "tap 7", "link native://close", "tap 1", "tap 2", "tap 11", "tap 4", "link native://close", "tap 3"));

            Assert.Contains("label  \"The webpage is now closed please select an item from the main menu\"", screens[^7]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Timetables\"", screens[^3]);
            Assert.Contains("web    http://127.0.0.1:", screens[^3]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Staff feed\"", screens[^2]);
            // The [device] line records the Android VIEW intent that hands the address to the
            // browser.
            Assert.Contains("[device] start android.intent.action.VIEW https://ferries.harbour.example/live", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Staff feed\"", screens[^1]);
        }
    }
}
