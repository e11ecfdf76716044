/*
 * Each test signs in, opens the canteen page by pushing its content link, works likes, comments,
 * replies, mentions or reports, and checks the returned screens, counted from the end with one per
 * command. Remove deletes a test's posted comments afterwards through the social API, or the test
 * removes them itself, so later tests in the shared collection find the page's two comments again.
 * A second account, run on the phone separately, checks the mention's notification.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// Likes and comments under a page, as alice (and bob on a second phone) use them: mostly on
    /// "The canteen reopens", whose comments are alice's "Finally a salad bar!" and bob's "Is it
    /// open on Saturdays too?". A test removes what it posted, so the page stays as it was.
    /// </summary>
    [Collection(Phone.Name)]
    public class SocialJobTests
    {
        /// <summary>
        /// App is the base of content links, with the canteen page at App + "3". Social is the
        /// social API path of that same content.
        /// </summary>
        const string App = "https://harbour.example/a/6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b/Content/";
        const string Social = "api/app/6f1c2a9e-3b4d-4e5f-8a7b-1c2d3e4f5a6b/content/3/social/";

        readonly Phone _phone;

        public SocialJobTests(Phone phone) => _phone = phone;

        static object[] Canteen(params object[] commands) => AccountJobTests.Login.Append("push " + App + "3").Concat(commands).ToArray();

        /// <summary>
        /// Removes alice's comments (or her replies to parentId) on the canteen page that hold the
        /// text, as her phone does.
        /// </summary>
        void Remove(string text, int? parentId = null)
        {
            // With no parentId the query lists top-level comments, otherwise the replies to that
            // comment. .Result blocks until the body arrives.
            var page = _phone.Send("alice", "Harbour-2026", HttpMethod.Get, Social + "comments?top=100" + (parentId == null ? "" : "&parentId=" + parentId)).Content.ReadAsStringAsync().Result;
            // Matching is by substring, so every comment holding the text is deleted. For example,
            // "soup" catches both the posted and the edited comment.
            foreach (var comment in JsonDocument.Parse(page).RootElement.GetProperty("Comments").EnumerateArray().Where(c => c.GetProperty("Body").GetString().Contains(text)))
                _phone.Send("alice", "Harbour-2026", HttpMethod.Delete, Social + "comments/" + comment.GetProperty("Id").GetInt32()).EnsureSuccessStatusCode();
        }

        [Fact]
        public void TheHeartLikesThePageWhoseLikersAreListedAndTakesTheLikeBack()
        {
            // After the push, screens[^7] is the page with 0 Likes, [^6] the heart tapped, [^5]
            // the likers, [^3] the likers reopened and still listing the liker once, and [^1] the
            // like taken back.
            var screens = _phone.Run(Canteen("tap 4", "tap 6", "back", "tap 6", "back", "tap 4"));

            Assert.Contains("  6 label  \"0 Likes\"", screens[^7]);
            Assert.Contains("  6 label  \"1 Like\"", screens[^6]);
            Assert.StartsWith("ZendaLio.Forms.Views.UserListPage \"Liked by\"", screens[^5]);
            Assert.Contains("row    \"Alice Moreau | Deck officer\"", screens[^5]);
            Assert.Single(screens[^3].Split('\n'), line => line.Contains("row    \"Alice Moreau | Deck officer\""));
            Assert.Contains("  6 label  \"0 Likes\"", screens[^1]);
        }

        [Fact]
        public void RepliesUnrollAndAReplyIsPostedUnderItsComment()
        {
            // Remove is given parentId 4, so it searches comment 4's replies, not the top-level
            // comments.
            var screens = _phone.Run(AccountJobTests.Login.Concat(new[] { "tap 25", "push " + App + "3", "tap 28", "type 30 Yes, from ten to two.", "tap 31" }).ToArray());
            Remove("from ten to two", 4);

            Assert.Contains("label  \"View 1 Reply\"", screens[^6]);
            Assert.Contains("label  \"Thanks Bob, found it.\"", screens[^5]);
            Assert.DoesNotContain("View 1 Reply", screens[^5]);
            Assert.Contains(" 29 label  \"Replying to Bob Okafor\"\n 30 entry  \"\" (Write a reply)", screens[^3]);
            // Cutting the screen at the comment being replied to keeps the reply assertions from
            // matching text above it.
            var thread = screens[^1].Substring(screens[^1].IndexOf("Is it open on Saturdays too?"));
            Assert.Contains("label  \"Yes, from ten to two.\"", thread);
            Assert.Contains("label  \"Write a reply\"", thread);
            Assert.Contains("entry  \"\" (Write a comment)", thread);
        }

        [Fact]
        public void ACommentIsLikedItsLikersListedAndTheOwnOneEditedFromItsMenu()
        {
            // Of the ten commands, screens[^10] is the comment liked, [^9] its likers, [^7] the
            // second tap on 26, [^5] the new comment posted, [^4] its menu, [^3] Edit chosen and
            // [^1] the change saved.
            var screens = _phone.Run(Canteen("tap 26", "tap 29", "back", "tap 26", "type 29 Is the soup vegan?", "tap 30", "tap 33", "tap 2", "type 39 Is the soup vegan too?", "tap 40"));
            Remove("soup");

            Assert.Contains(" 29 label  \"1 Like\"", screens[^10]);
            Assert.StartsWith("ZendaLio.Forms.Views.UserListPage \"Liked by\"", screens[^9]);
            Assert.Contains("row    \"Alice Moreau | Deck officer\"", screens[^9]);
            Assert.Contains(" 29 entry", screens[^7]);
            Assert.Equal("dialog \"\"\n  1 button [Remove comment]\n  2 button [Edit comment]\n  3 button [Report comment]\n", screens[^4]);
            Assert.Contains(" 39 entry  \"Is the soup vegan?\" (Edit your comment)", screens[^3]);
            Assert.Contains(" 34 label  \"Is the soup vegan too?\"", screens[^1]);
            Assert.Contains(" 39 entry  \"\" (Write a comment)", screens[^1]);
        }

        [Fact]
        public void AnotherPersonsCommentOffersOnlyTheReportWhichMayGiveMoreDetail()
        {
            // Of the nine commands, screens[^9] is the menu of the other person's comment, [^8]
            // Send report, [^7] the thanks after reporting without detail, [^3] the detail form
            // and [^1] the thanks after sending it.
            var screens = _phone.Run(Canteen("tap 23", "tap 1", "tap 3", "tap 1", "tap 23", "tap 1", "tap 2", "type 1 Off topic", "tap 3"));

            Assert.Equal("dialog \"\"\n  1 button [Report comment]\n", screens[^9]);
            Assert.StartsWith("dialog \"Send report\"", screens[^8]);
            Assert.StartsWith("dialog \"Thank you for your feedback\"", screens[^7]);
            Assert.Equal("dialog \"Give more detail\"\n  1 entry  \"\" (Tell us why you are reporting the comment)\n  2 button [Cancel]\n  3 button [Send report]\n", screens[^3]);
            Assert.Contains("  1 entry  \"Off topic\"", screens[^2]);
            Assert.StartsWith("dialog \"Thank you for your feedback\"", screens[^1]);
        }

        [Fact]
        public void AnEmptyCommentCannotBePosted()
        {
            // screens[^3] is the page before typing, [^2] after "Hello" and [^1] after typing
            // empty text, which disables Post again.
            var screens = _phone.Run(Canteen("type 29 Hello", "type 29"));

            Assert.Contains(" 29 entry  \"\" (Write a comment)\n 30 button [Post] (disabled)", screens[^3]);
            Assert.Contains(" 30 button [Post]\n", screens[^2]);
            Assert.Contains(" 30 button [Post] (disabled)", screens[^1]);
        }

        [Fact]
        public void ACommentIsRemovedOnceTheRemovalIsConfirmed()
        {
            // The comment is removed inside the test, so no Remove call follows. screens[^5] is
            // the confirmation, [^4] Cancel keeping the comment, and [^1] the removal that brings
            // the count back to 2 Comments.
            var screens = _phone.Run(Canteen("type 29 Wrong page, sorry", "tap 30", "tap 33", "tap 1", "tap 3", "tap 33", "tap 1", "tap 2"));

            Assert.Contains("label  \"Wrong page, sorry\"", screens[^7]);
            Assert.Equal("dialog \"Remove comment\"\n  1 label  \"Are you sure you want to remove this comment\"\n  2 button [Remove]\n  3 button [Cancel]\n", screens[^5]);
            Assert.Contains("label  \"Wrong page, sorry\"", screens[^4]);
            Assert.DoesNotContain("Wrong page, sorry", screens[^1]);
            Assert.Contains("  7 label  \"2 Comments\"", screens[^1]);
        }

        [Fact]
        public void AMentionNamesTheChosenPersonWhoseCardItOpensAndTheirNotificationOpensTheComment()
        {
            // The first run is cleaned up before the second starts, and its mention ends the text.
            var atEnd = _phone.Run(Canteen("type 29 Lunch with @Bo", "tap 30", "type 29 Lunch with Bob Okafor", "tap 30"));
            Remove("Lunch with");
            // Of the eight commands, screens[^6] shows no suggestion for text without @ and [^5]
            // the suggestion for "@Bo". [^4] is the name filled in with a trailing space after
            // choosing it, [^2] the posted comment with the name as a span and [^1] the card the
            // span opens.
            var screens = _phone.Run(Canteen("type 29 Lunch with @Bo", "tap 30", "type 29 Lunch with Bo", "type 29 Lunch with @Bo", "tap 30", "type 29 Lunch with Bob Okafor on Monday?", "tap 30", "tap 35"));
            // This run takes the first four steps of Login, then types another account's name and
            // password and opens the notification centre. bob[^4] holds the notification, bob[^2]
            // the opened comment with earlier ones folded under "View previous comments", and
            // bob[^1] them unfolded.
            var bob = _phone.Run(AccountJobTests.Login.Take(4).Concat(new[] { "type 2 bob", "type 4 Lighthouse-77", "tap 5", "push https://harbour.example/NotificationCenter", "", "tap 3", "", "tap 8" }).ToArray());
            Remove("Lunch with");

            Assert.Contains(" 29 entry  \"Lunch with Bo\" (Write a comment)\n 30 button [Post]", screens[^6]);
            Assert.Contains(" 29 entry  \"Lunch with @Bo\" (Write a comment)\n 30 label  \"Bob Okafor\"\n 31 button [Post]", screens[^5]);
            Assert.Contains(" 29 entry  \"Lunch with Bob Okafor \" (Write a comment)\n 30 button [Post]", screens[^4]);
            Assert.Contains(" 34 label  \"Lunch with Bob Okafor on Monday?\"\n 35 span   \"Bob Okafor\"", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.ContactPage", screens[^1]);
            Assert.Contains("label  \"Bob Okafor\"\n  4 label  \"Engineer\"", screens[^1]);
            Assert.Contains("“Lunch with Bob Okafor on Monday?”", bob[^4]);
            Assert.Contains("  8 label  \"View previous comments\"", bob[^2]);
            Assert.True(bob[^2].IndexOf("View previous comments") < bob[^2].IndexOf("Lunch with Bob Okafor on Monday?"));
            Assert.DoesNotContain("Finally a salad bar!", bob[^2]);
            Assert.Contains("Finally a salad bar!", bob[^1]);
            Assert.Contains(" 34 label  \"Lunch with Bob Okafor\"\n 35 span   \"Bob Okafor\"", atEnd[^1]);
        }

        [Fact]
        public void AnAuthorAndALikerOpenTheirContactCardWhichIsAddedToTheContacts()
        {
            // screens[^6] is the author's card, [^5] the dialog after adding it to the contacts,
            // [^2] the likers and [^1] a liker's card.
            var screens = _phone.Run(Canteen("tap 20", "tap 1", "tap 1", "back", "tap 18", "tap 2"));

            Assert.StartsWith("ZendaLio.Forms.Views.ContactPage", screens[^6]);
            Assert.Contains("  3 label  \"Bob Okafor\"\n  4 label  \"Engineer\"", screens[^6]);
            Assert.Matches(@"image  http://127\.0\.0\.1:\d+/files/bob\.png\n", screens[^6]);
            Assert.Contains("entry  \"bob@harbour.example\"", screens[^6]);
            Assert.StartsWith("dialog \"This entry has been added to your contacts\"", screens[^5]);
            Assert.StartsWith("ZendaLio.Forms.Views.UserListPage \"Liked by\"", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.ContactPage", screens[^1]);
            Assert.Contains("entry  \"bob@harbour.example\"", screens[^1]);
        }

        [Fact]
        public void AReplysLinkOpensItsPageWithTheReplyShownInItsThread()
        {
            // screens[^2] is the linked page after the empty step, showing the reply unrolled, and
            // screens[^1] follows a link to a comment id the server lacks.
            var screens = _phone.Run(AccountJobTests.Login.Concat(new[] { "push " + App + "1/Comment/2", "", "push " + App + "3/Comment/99" }).ToArray());
            // Here the link is pushed in place of Login's first step, and beforeSignIn[^1] shows
            // its page once sign-in ends.
            var beforeSignIn = _phone.Run(new[] { "push " + App + "1/Comment/2" }.Concat(AccountJobTests.Login.Skip(1)).ToArray());

            Assert.Contains("label  \"View 1 Reply\"", screens[^4]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Harbour\"", screens[^2]);
            Assert.Contains("label  \"Thanks Bob, found it.\"", screens[^2]);
            Assert.DoesNotContain("View 1 Reply", screens[^2]);
            // A comment that the server doesn't have: its link opens the content.
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"The canteen reopens\"", screens[^1]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Harbour\"", beforeSignIn[^1]);
            Assert.Contains("label  \"Thanks Bob, found it.\"", beforeSignIn[^1]);
            Assert.DoesNotContain("View 1 Reply", beforeSignIn[^1]);
        }
    }
}
