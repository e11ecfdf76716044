/*
 * Drives alice's signed-in app through the shared Phone fixture and checks the printed screens.
 * Most screens are indexed from the end, so each assertion lines up with one command of its
 * script. Scripts start from AccountJobTests.Login, or from Menu, which also opens the menu. The
 * password and job-role tests change a value and set it back within the same run, so the shared
 * server ends as it began.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// What alice finds in the app shell: the people directory, the search that content pages
    /// offer, her profile, the settings (her password, changed and changed back, as other tests
    /// sign in with it; her job role likewise) and the app icon.
    /// </summary>
    [Collection(Phone.Name)]
    public class DirectorySearchProfileJobTests
    {
        /// <summary>
        /// Login followed by tap 1, which opens the menu whose entries the scripts then tap by
        /// their labels.
        /// </summary>
        static readonly string[] Menu = AccountJobTests.Login.Append("tap 1").ToArray();

        readonly Phone _phone;

        public DirectorySearchProfileJobTests(Phone phone) => _phone = phone;

        /// <summary>
        /// Seven commands, from opening the menu to tapping Next on the change-password form, so
        /// the last screen is the one after Next. The new password fills both the Password and
        /// Confirm password entries.
        /// </summary>
        static string[] ChangePassword(string current, string next) => new[] { "tap 1", "tap {[Settings]}", "tap {Change Password}", "type {(Enter current password)} " + current, "type {(Password)} " + next, "type {(Confirm password)} " + next, "tap {[Next]}" };

        [Fact]
        public void ThePeopleDirectoryFiltersByTheSearchBoxAndOpensAContactCard()
        {
            var screens = _phone.Run(Menu.Concat(new[] { "tap {[People]}", "type 2 zebra", "type 2", "", "type 2 bo", "tap {Bob Okafor}" }).ToArray());

            // Counting from the end: ^6 is the directory as opened, ^5 the screen after zebra is
            // typed into item 2, ^4 right after the box is emptied, ^3 after the empty command
            // redraws it, ^2 after bo is typed, and ^1 the contact page. The opened list ends at
            // row 22, and only the redrawn one reaches row 24.
            Assert.StartsWith("ZendaLio.Forms.Views.PeopleDirectory \"People\"", screens[^6]);
            Assert.Contains("  4 row    \"Bob Okafor | Engineer\"", screens[^6]);
            Assert.Contains(" 22 row    \"Tara Quinlan | Fitter\"\n", screens[^6]);
            Assert.DoesNotContain("Vera Kask", screens[^6]);
            Assert.Contains("label  \"Nobody found\"", screens[^5]);
            Assert.DoesNotContain("row", screens[^5]);
            Assert.DoesNotContain("Vera Kask", screens[^4]);
            Assert.Contains(" 22 row    \"Tara Quinlan | Fitter\"\n 23 row    \"Ugo Martin | Mate\"\n 24 row    \"Vera Kask | Lock keeper\"", screens[^3]);
            Assert.Contains("  3 row    \"Bob Okafor | Engineer\"", screens[^2]);
            Assert.DoesNotContain("Alice Moreau", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.ContactPage", screens[^1]);
            Assert.Contains("label  \"Bob Okafor\"", screens[^1]);
        }

        [Fact]
        public void TheSearchFindsContentNarrowsItToVideosAndOpensAResult()
        {
            // The data folder is kept so that the second run starts on the same phone and finds
            // what the first run left there.
            var data = Directory.CreateTempSubdirectory().FullName;
            var screens = _phone.RunOn(data, AccountJobTests.Login.Concat(new[] { "tap {[Search]}", "type 2 safety", "", "tap {[Content type]}", "tap {Videos only}", "tap {[Show results]}", "", "tap {Safety briefing}" }).ToArray());
            // Its three commands reach the search again, and the assertion below needs the search
            // box to come back empty.
            var restarted = _phone.RunOn(data, "tap 1", "tap {Home}", "tap {[Search]}");

            // ^8 is the search page as opened, ^6 the results after the redraw, ^2 the redrawn
            // results once narrowed to videos, with Clear filters taking row 7, and ^1 the opened
            // result, which shows no Search toolbar item.
            Assert.Contains("search \"\" (Search harbour)", screens[^8]);
            Assert.Contains("  7 row    \"Fire drill on Friday | 12/01/2026\"\n  8 row    \"Safety briefing | 10/05/2026\"", screens[^6]);
            Assert.Contains("  7 button [Clear filters]\n  8 row    \"Safety briefing | 10/05/2026\"", screens[^2]);
            Assert.DoesNotContain("Fire drill", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Safety briefing\"", screens[^1]);
            Assert.DoesNotContain("toolbar [Search]", screens[^1]);
            Assert.Contains("search \"\" (Search harbour)", restarted[^1]);
        }

        [Fact]
        public void ASearchThatMatchesNothingSaysSo()
        {
            var screens = _phone.Run(AccountJobTests.Login.Concat(new[] { "tap {[Search]}", "type 2 zebra", "" }).ToArray());

            Assert.Contains("label  \"No results found\"", screens[^1]);
            Assert.DoesNotContain("row", screens[^1]);
        }

        [Fact]
        public void TheProfileSavesTheJobRoleAndANewPictureAndShowsThePictureFullSize()
        {
            var picture = Path.Combine(Directory.CreateTempSubdirectory().FullName, "me.png");
            // Writes the decoded bytes to me.png, the file that the pick command below hands to
            // the app for the library choice.
            File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));

            var screens = _phone.Run(Menu.Concat(new[] { "tap {[Edit profile]}", "tap {[Edit]}", "type {(Job role)} Harbour pilot", "pick " + picture, "tap {[Change profile photo]}", "tap {[Choose from library]}", "tap {[Save]}", "tap {image}", "back", "tap {[Edit]}", "type {(Job role)} Deck officer", "tap {[Save]}" }).ToArray());

            // ^11 is the form after Edit, still holding Deck officer, the role this script's end
            // sets again. ^8 is the photo dialog, ^6 the saved profile, ^5 the full-size picture,
            // and ^1 the profile after the role is set back.
            Assert.Contains("entry  \"Alice Moreau\" (Display name) (read-only)", screens[^11]);
            Assert.Contains("entry  \"Deck officer\" (Job role)\n", screens[^11]);
            Assert.Contains("entry  \"Operations\" (Department) (read-only)", screens[^11]);
            Assert.StartsWith("dialog", screens[^8]);
            Assert.Contains("entry  \"Harbour pilot\" (Job role) (disabled)", screens[^6]);
            // Takes the file name between /files/ and the query string of the first image path on
            // the saved profile. It must not be alice.png, and the full-size page at ^5 must show
            // the same path.
            var uploaded = screens[^6].Split("/files/")[1].Split('?')[0];
            Assert.NotEqual("alice.png", uploaded);
            Assert.StartsWith("ZendaLio.Forms.Views.CaptionedImagePage", screens[^5]);
            Assert.Contains("/files/" + uploaded + "\n", screens[^5]);
            Assert.Contains("entry  \"Deck officer\" (Job role) (disabled)", screens[^1]);
        }

        [Fact]
        public void TheSettingsClearTheCacheOpenTheRecoveryNumberAndChangeThePasswordThatSignsInAfter()
        {
            // The 28 commands after Menu form four groups: nine settings steps, a change to
            // Tide-2027!, a logout and sign-in with it, and a change back to Harbour-2026. ^28 is
            // therefore the settings list and ^1 the settings page after the last change. {sms}
            // takes the last word of the last text the server sent.
            var screens = _phone.Run(Menu.Concat(new[] { "tap {[Settings]}", "tap {Clear Cache}", "tap {[Clear]}", "tap {Reset password}", "type {(Mobile)} 7700900555", "tap {[Next]}", "type {●} {sms}", "tap {Change Password}", "back" })
                .Concat(ChangePassword("Harbour-2026", "Tide-2027!"))
                .Concat(new[] { "tap 1", "tap {[Logout]}", "tap {[Logout]}", "type {(Password)} Tide-2027!", "tap {[Sign in]}" })
                .Concat(ChangePassword("Tide-2027!", "Harbour-2026")).ToArray());

            // Counting back: ^27 is the clear-cache dialog and ^26 the list after Clear. ^25 is
            // the mobile form and ^23 the code page after Next. ^22 is settings after the code,
            // and ^21 and ^20 are the change-password page opened and left. ^17 is the page in the
            // first change and ^13 settings after it. ^10 is the login page after the second
            // Logout, and ^8 the app after signing in with the new password.
            Assert.Contains("  2 row    \"Change Password | \"\n  3 row    \"Clear Cache | \"\n  4 row    \"Reset password | \"", screens[^28]);
            Assert.StartsWith("dialog \"Are you sure you want to clear your cache\"", screens[^27]);
            Assert.Contains("row    \"Clear Cache | 0 Mb\"", screens[^26]);
            Assert.Contains("label  \"Update mobile\"", screens[^25]);
            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.MobileConfirmationPage", screens[^23]);
            Assert.StartsWith("ZendaLio.Forms.Views.SettingsPage", screens[^22]);
            Assert.StartsWith("ZendaLio.Forms.Views.ChangePasswordPage", screens[^21]);
            Assert.StartsWith("ZendaLio.Forms.Views.SettingsPage", screens[^20]);
            Assert.StartsWith("ZendaLio.Forms.Views.ChangePasswordPage", screens[^17]);
            Assert.Contains("entry  \"\" (Enter current password)", screens[^17]);
            Assert.StartsWith("ZendaLio.Forms.Views.SettingsPage", screens[^13]);
            Assert.StartsWith("ZendaLio.Forms.Views.LoginPage", screens[^10]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Harbour\"", screens[^8]);
            Assert.StartsWith("ZendaLio.Forms.Views.SettingsPage", screens[^1]);
        }

        [Fact]
        public void AWrongCurrentPasswordIsRefused()
        {
            // The change is tried with a current password that does not match, so the form must
            // stay open with its error label.
            var screens = _phone.Run(AccountJobTests.Login.Concat(ChangePassword("Wrong-pass-1", "Tide-2027!")).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.ChangePasswordPage", screens[^1]);
            Assert.Contains("label  \"Current password incorrect\"", screens[^1]);
        }

        [Fact]
        public void AnotherAppIconIsConfirmedAndItsLauncherEntryEnabledAsTheAppSleeps()
        {
            var screens = _phone.Run(Menu.Concat(new[] { "tap {[Choose the app icon]}", "tap {Blue}", "tap {[Confirm selection]}", "tap {[OK]}" }).ToArray());

            // ^4 is the icon list with Confirm disabled, ^3 the list after Blue is tapped with
            // Confirm enabled, ^2 the dialog after confirming, and ^1 the screen after OK, where
            // the Blue launcher alias is enabled.
            Assert.StartsWith("ZendaLio.Forms.Views.Branding.AppIconSelectionPage", screens[^4]);
            Assert.Contains(" 10 row    \"Blue\"", screens[^4]);
            Assert.Contains("button [Confirm selection] (disabled)", screens[^4]);
            Assert.Contains("button [Confirm selection]\n", screens[^3]);
            Assert.StartsWith("dialog", screens[^2]);
            Assert.Contains("[device] enabled tab.MainActivityAlias.Blue", screens[^1]);
        }

        [Fact]
        public void ANewPhoneKeepsItsLauncherEntryAsTheAppSleeps()
        {
            // No icon is chosen in this script, so its last screen must show the None alias
            // enabled.
            var screens = _phone.Run(AccountJobTests.Workspace);

            Assert.Contains("[device] enabled tab.MainActivityAlias.None", screens[^1]);
        }
    }
}
