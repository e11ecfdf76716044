/*
 * Runs bob's signed-in scripts through the menu into the notification centre, the planner and the
 * locker, and checks the screens counted from the end. One planner event is opened from a push
 * link instead of the menu.
 */
using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// The app's own screens that the shell's menu opens (bob, in stubs/TabApi/data.json: three
    /// unread notifications, planner invites, a locker with passcode 2468): the notification
    /// centre, the planner with its replies, the locker.
    /// </summary>
    [Collection(Phone.Name)]
    public class ShellJobTests
    {
        /// <summary>
        /// Menu ends on the menu screen.
        /// </summary>
        static readonly string[] Menu = AccountJobTests.BobLogin.Append("tap 1").ToArray();
        /// <summary>
        /// Planner and Locker tap menu items 11 and 12, then redraw with an empty command, so their
        /// last screen is the loaded page.
        /// </summary>
        static readonly string[] Planner = Menu.Concat(new[] { "tap 11", "" }).ToArray();
        static readonly string[] Locker = Menu.Concat(new[] { "tap 12", "" }).ToArray();

        readonly Phone _phone;

        public ShellJobTests(Phone phone) => _phone = phone;

        [Fact]
        public void TheNotificationCentreShowsTheUnreadCountMarksAllReadAndOpensARow()
        {
            var screens = _phone.Run(Menu.Concat(new[] { "tap 10", "", "tap 2", "tap 1", "tap 1", "back", "tap 3" }).ToArray());

            // ^8 is the menu showing three unread, ^7 the centre as opened, and ^6 the centre
            // after the redraw. ^5 is the mark-all-read dialog and ^4 the caught-up list. ^3 shows
            // the Notifications button without a count, and ^1 is the planner event opened from
            // row 3 after going back.
            Assert.Contains("button [Notifications (3)]", screens[^8]);
            Assert.StartsWith("ZendaLio.Forms.Views.NotificationCenter \"Notifications\"", screens[^7]);
            Assert.Contains("row    \"Planner event Harbour clean-up day", screens[^6]);
            Assert.StartsWith("dialog \"Mark all notifications as read\"", screens[^5]);
            Assert.Contains("toolbar [All caught up] (disabled)", screens[^4]);
            Assert.Contains("button [Notifications]", screens[^3]);
            Assert.StartsWith("ZendaLio.Forms.Views.Planner.PlannerEventDetailPage \"Harbour clean-up day\"", screens[^1]);
        }

        [Fact]
        public void AcceptingAnInviteConfirmsItAndMovesItToTheAcceptedEvents()
        {
            var screens = _phone.Run(Planner.Concat(new[] { "tap 3", "tap 9", "", "tap 3", "tap 4", "tap 1" }).ToArray());

            // ^7 is the planner after its redraw, with the invite awaiting a response. ^3 follows
            // the answer, ^2 offers to edit it, and ^1 is the planner again.
            Assert.Contains("row    \"Harbour clean-up day | Saturday, 20 March 2027 | 09:00 - 12:00 | Awaiting response\"", screens[^7]);
            Assert.Contains("label  \"You are now attending\"", screens[^3]);
            Assert.Contains("button [Edit response]", screens[^2]);
            // Only the text from the Upcoming events heading on is searched, so the row must sit
            // under that heading.
            var accepted = screens[^1].Substring(screens[^1].IndexOf("Upcoming events"));
            Assert.Contains("Harbour clean-up day | Saturday, 20 March 2027 | 09:00 - 12:00 | Attending", accepted);
        }

        [Fact]
        public void DecliningAFullEventFromItsLinkShowsWhyThenMovesItToTheDeclinedEvents()
        {
            var screens = _phone.Run(AccountJobTests.BobLogin.Concat(new[] { "push https://harbour.example/planner/events/2", "tap 9", "", "tap 3", "tap 4", "tap 4", "tap 1", "tap 1", "tap 11", "" }).ToArray());

            // ^10 is the event the link opens, and ^8 its response form after the redraw, with the
            // full-event reason and Submit disabled. ^7 has Submit enabled after item 3, ^6 is the
            // reply, ^5 has Edit response disabled, and ^1 is the planner after the redraw.
            Assert.StartsWith("ZendaLio.Forms.Views.Planner.PlannerEventDetailPage \"Summer party\"", screens[^10]);
            Assert.Contains("label  \"This event is full: there are no places left.\"", screens[^8]);
            Assert.Contains("button [Submit] (disabled)", screens[^8]);
            Assert.Contains("button [Submit]\n", screens[^7]);
            Assert.Contains("label  \"You are not attending\"", screens[^6]);
            Assert.Contains("button [Edit response] (disabled)", screens[^5]);
            // As above, the row is looked for only from the Discarded events heading on.
            var declined = screens[^1].Substring(screens[^1].IndexOf("Discarded events"));
            Assert.Contains("Summer party | Saturday, 19 June 2027 | All day | Not attending", declined);
        }

        [Fact]
        public void TheLockerOpensWithThePasscodeSearchesFiltersAndOpensAFileAgainAndAgain()
        {
            var screens = _phone.Run(Locker.Concat(new[] { "tap 7", "tap 9", "tap 11", "tap 13", "type 2 zebra", "", "type 2 ", "", "tap 3", "tap 6", "tap 9", "", "tap 4", "tap 3", "tap 3" }).ToArray());

            // The first four taps open the locker. ^10 is the redrawn search for zebra, and ^8 the
            // redraw after the box is emptied by type 2 and a space. ^6 is the filter step and ^4
            // the redrawn filtered list. ^3 and ^2 each open the file, and each starts a
            // create-document request.
            Assert.Contains("label  \"No results zebra\"", screens[^10]);
            Assert.Contains("label  \"Show files 1\"", screens[^6]);
            Assert.DoesNotContain("Payslip November", screens[^4]);
            Assert.Contains("row    \"Payslip October 2026.txt", screens[^4]);
            Assert.StartsWith("ZendaLio.Forms.Views.Locker.LockerFilePage \"Payslip October 2026.txt\"", screens[^3]);
            Assert.DoesNotContain("No file found", screens[^3]);
            Assert.Contains("[device] start android.intent.action.CREATE_DOCUMENT", screens[^3]);
            Assert.Contains("[device] start android.intent.action.CREATE_DOCUMENT", screens[^2]);
        }

        [Fact]
        public void AWrongPasscodeKeepsTheLockerClosed()
        {
            // Item 6 tapped four times gives a passcode that must be refused, leaving the passcode
            // page with its mismatch label.
            var screens = _phone.Run(Locker.Concat(new[] { "tap 6", "tap 6", "tap 6", "tap 6" }).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.Locker.LockerPasscodePage", screens[^1]);
            Assert.Contains("label  \"Passcode does not match\"", screens[^1]);
        }
    }
}
