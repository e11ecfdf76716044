/*
 * Runs the account jobs on each workspace through the shared Phone fixture and checks the screens.
 * Screens are counted from the start where the number of steps before them is fixed, and from the
 * end otherwise. One test also runs the host as a separate process, through RunProcess, to pick an
 * environment. It then starts the app again in this process on the same data folder to see what
 * the next start does.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace ZendaLio.Tests
{
    /// <summary>
    /// The account jobs on workspaces set up each way (stubs/TabApi/data.json): quay (email
    /// sign-up and recovery, terms, the pending users erin and kit), isle (identity-checked sign-up
    /// and text message recovery: ivy signs up, finn recovers, hana has two apps), fjord (external
    /// sign-in) and harbour (mixed recovery). Each user is used by one test only, as the jobs change
    /// them on the server that all tests share.
    /// </summary>
    [Collection(Phone.Name)]
    public class SignUpAndRecoveryJobTests
    {
        /// <summary>
        /// QuayLogin and IsleLogin choose a workspace by typing its name into item 4.
        /// </summary>
        static readonly string[] QuayLogin = { "tap 1", "type 4 quay", "tap 5", "tap 3" };
        static readonly string[] IsleLogin = { "tap 1", "type 4 isle", "tap 5", "tap 3" };
        /// <summary>
        /// QuaySignUp replaces the final tap 3 with Get started and a tap on the switch.
        /// </summary>
        static readonly string[] QuaySignUp = { "tap 1", "type 4 quay", "tap 5", "tap {[Get started]}", "tap {switch}" };

        readonly Phone _phone;

        public SignUpAndRecoveryJobTests(Phone phone) => _phone = phone;

        [Fact]
        public void APendingUserSetsAPasswordAndAConfirmedRecoveryPhoneThenOpensTheApp()
        {
            var screens = _phone.Run(QuaySignUp.Concat(new[]
            {
                "type {(Username)} erin", "type {(Temp password)} Quay-Temp-1", "tap {[Complete registration]}",
                "type {(Password)} Quay-Erin-2!", "type {(Confirm password)} Quay-Erin-2!", "tap {[Next]}",
                "tap {+}", "tap {United Kingdom}", "type {(Mobile)} 7700900333", "tap {[Next]}",
                "type {●} 000000", "type {●} {sms}", "tap {[Next]}",
            }).ToArray());

            // QuaySignUp's five commands, plus the username, the temporary password and Complete
            // registration, make screens[8] the new-password form, which here asks for no current
            // password. screens[11] follows its Next. ^3 is the screen after the wrong code
            // 000000, before {sms} types the texted one.
            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.NewPasswordPage", screens[8]);
            Assert.DoesNotContain("(Enter current password)", screens[8]);
            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.SetMobileRecoveryPage", screens[11]);
            Assert.Contains("label  \"Incorrect code\"", screens[^3]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Quay Crew\"", screens[^1]);
        }

        [Fact]
        public void AfterARestartTheNewPasswordFormAsksForTheCurrentPassword()
        {
            var data = Directory.CreateTempSubdirectory().FullName;
            // This first run stops right after Complete registration. The second start on the same
            // folder, with no commands, must show the form asking for the current password, unlike
            // screens[8] above.
            _phone.RunOn(data, QuaySignUp.Concat(new[] { "type {(Username)} kit", "type {(Temp password)} Quay-Temp-2", "tap {[Complete registration]}" }).ToArray());

            var screens = _phone.RunOn(data);

            Assert.StartsWith("ZendaLio.Forms.Views.Onboarding.NewPasswordPage", screens[0]);
            Assert.Contains("entry  \"\" (Enter current password)", screens[0]);
        }

        [Fact]
        public void TheEmailRegistrationWebFormEndsWithASuccessAndTheLogin()
        {
            var screens = _phone.Run(QuayLogin.Concat(new[] { "tap 9", "link native://close", "tap 2" }).ToArray());

            Assert.Contains("client/account/register?hidenav=true", screens[^3]);
            Assert.StartsWith("dialog \"Success\"", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.LoginPage", screens[^1]);
        }

        [Fact]
        public void AnIdentityCheckedUserSignsUpWithATextedCodeThenSignsIn()
        {
            var screens = _phone.Run(IsleLogin.Concat(new[]
            {
                "tap 9", "type {(Username)} ivy", "type {(DD/MM/YYYY)} 02/03/1990", "type {(AB1 2CD)} ZE1 0AA", "tap {switch}", "tap {[Register Account]}",
                "type {(Password)} Isle-Ivy-3!", "type 17 Isle-Ivy-3!", "tap {[Confirm Password]}",
                "tap {+}", "tap {United Kingdom}", "type {(07400 123456)} 07700900444", "tap {[Send One-Time Password]}",
                "type 29 {sms}", "tap {[Confirm]}", "tap {[OK]}",
                "type {(Username)} ivy", "type 4 Isle-Ivy-3!", "tap {[Sign in]}",
            }).ToArray());

            // ^5 follows Confirm, after the code from the last text was typed into item 29. The
            // last three commands sign in with the new password.
            Assert.StartsWith("dialog \"Registration complete\"", screens[^5]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Isle Crew\"", screens[^1]);
        }

        [Fact]
        public void MixedRecoveryOfAUserWithoutARecoveryPhoneOffersToMailSupport()
        {
            var screens = _phone.Run(AccountJobTests.Login.Take(4).Concat(new[] { "tap {[Forgotten password?]}", "type 4 bob", "tap {[Next]}", "tap {[Contact support]}" }).ToArray());

            // ^2 is the result page after Next, and its printed output includes the mail intent to
            // support.
            Assert.StartsWith("ZendaLio.Forms.Views.ForgotPassword.PasswordRecoveryResultPage", screens[^2]);
            Assert.Contains("[device] start android.intent.action.SENDTO mailto:help@harbour.example", screens[^2]);
        }

        [Fact]
        public void TheForgottenPasswordFormRefusesAnUnknownUser()
        {
            var screens = _phone.Run(AccountJobTests.Login.Take(4).Concat(new[] { "tap {[Forgotten password?]}", "type 4 nobody", "tap {[Next]}" }).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.ForgotPassword.MixedForgotPasswordPage", screens[^1]);
            Assert.Contains("label  \"User not found\"", screens[^1]);
        }

        [Fact]
        public void TheEmailRecoveryWebFormEndsWithASuccess()
        {
            var screens = _phone.Run(QuayLogin.Concat(new[] { "tap {[Forgotten password?]}", "link native://close" }).ToArray());

            Assert.StartsWith("ZendaLio.Forms.Views.ForgotPasswordPage", screens[^2]);
            Assert.Contains("client/account/forgotpassword?hidenav=true", screens[^2]);
            Assert.StartsWith("dialog \"Success\"", screens[^1]);
        }

        [Fact]
        public void ATextMessageRecoveryConfirmsTheNumberAndTheTemporaryPasswordSignsIn()
        {
            var screens = _phone.Run(IsleLogin.Concat(new[]
            {
                "tap {[Forgotten password?]}", "type {(Username)} finn", "tap {+}", "tap {United Kingdom}", "type {(07400 123456)} 7700900222", "tap {[Reset Password]}",
                "tap {[Back to Login]}", "type {(Username)} finn", "type {(Password)} {sms}", "tap {[Sign in]}",
            }).ToArray());

            // ^5 follows Reset Password. It shows the number as +44, taken from United Kingdom,
            // joined to the typed 7700900222, giving +447700900222. Signing in with the texted
            // temporary password then ends on the change-password page.
            Assert.StartsWith("ZendaLio.Forms.Views.TELVIDOR.TELVIDORForgotPasswordConfirmationPage", screens[^5]);
            Assert.Contains("+447700900222", screens[^5]);
            Assert.StartsWith("ZendaLio.Forms.Views.ChangePasswordPage", screens[^1]);
        }

        [Fact]
        public void AnExternalSignInOpensTheUsersApp()
        {
            var screens = _phone.Run("tap 1", "type 4 fjord", "tap 5");

            // ^2 shows the host being asked to open the external sign-in, and ^1 the app it leads
            // to.
            Assert.Contains("[device] sign in at ", screens[^2]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Fjord Ops\"", screens[^1]);
        }

        [Fact]
        public void AUserOfTwoAppsReturnsToTheLibraryFromTheMenu()
        {
            var screens = _phone.Run(IsleLogin.Concat(new[] { "type 2 hana", "type 4 Isle-Hana-5", "tap 5", "tap {Isle Bridge}", "tap 1", "tap {[App library]}" }).ToArray());

            // ^3 is the app chosen from the library, and ^1 the library again after the menu
            // entry.
            Assert.StartsWith("ZendaLio.Forms.Views.AppDetailsPage \"Welcome to Isle Bridge\"", screens[^3]);
            Assert.StartsWith("ZendaLio.Forms.Views.AppLibraryPage", screens[^1]);
            Assert.Contains("row    \"Isle Crew", screens[^1]);
        }

        [Fact]
        public void TheWelcomeAndTermsTextsReadAsWritten()
        {
            var screens = _phone.Run(QuayLogin.Concat(new[] { "type 2 erin", "type 4 x", "tap 5", "tap {[I agree]}" }).ToArray());

            Assert.Contains("label  \"Already have an account? Log in\"", screens[3]);
            Assert.StartsWith("ZendaLio.Forms.Views.TermsOverlayPage", screens[^2]);
            Assert.Contains("agree to the T&Cs above", screens[^2]);
        }

        [Fact]
        public void TheEnvironmentPickerQuitsAndTheNextStartUsesTheChosenEnvironment()
        {
            var data = Directory.CreateTempSubdirectory().FullName;

            // The phone has run the app before: its last app is saved, as the app sleeps.
            _phone.RunOn(data, AccountJobTests.Login);
            // The separate host gets the picker commands, which end in Save. Its last printed
            // screen must name QA, and the next in-process start on the same folder must open on
            // the workspace page with the log-in error.
            var output = RunProcess(data, "tap 1", "tap {[Organisation]}", "tap {QA}", "tap {[Save]}");
            var screens = _phone.RunOn(data);

            Assert.Contains("label  \"Environment: QA\"", output.Split("\n== ").Last());
            Assert.StartsWith("ZendaLio.Forms.Views.BuildLoadPage", screens[0]);
            Assert.Contains("label  \"Sorry unable to log in at this time\"", screens[0]);
        }

        /// <summary>
        /// Runs the host in a process of its own, as Android starts the app, on the phone whose data
        /// is in the folder, and gives it each command once the screen before it has been printed,
        /// until the app ends; returns what the host printed.
        /// </summary>
        static string RunProcess(string data, params string[] commands)
        {
            // Finds AndroidHost.dll by swapping tests/ZendaLio.Tests for stubs/AndroidHost in this
            // test's output folder, so both projects must be built side by side in that layout.
            var program = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "ZendaLio.Tests"), Path.Combine("stubs", "AndroidHost")), "AndroidHost.dll");
            var start = new ProcessStartInfo("dotnet", program) { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // The host gets the same data folder, so it sees what the earlier in-process run
            // saved.
            start.Environment["XAMARIN_ESSENTIALS_DATA"] = data;
            using var host = Process.Start(start);
            var output = new StringBuilder();
            // Output and error lines arrive on other threads, so both are appended under the lock
            // that Printed also takes, and error text ends up mixed into the same output.
            host.OutputDataReceived += (sender, line) => { lock (output) output.AppendLine(line.Data); };
            host.ErrorDataReceived += (sender, line) => { lock (output) output.AppendLine(line.Data); };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            // Pairs each command with the number of screens that must be printed before it: 1 for
            // the first command, 2 for the second.
            foreach (var (command, screen) in commands.Select((command, index) => (command, index + 1)))
            {
                string printed = null;
                // Polls every 200 ms until the output, split on the screen separator, has more
                // parts than screen and has not changed over the last pause, or until the host
                // exits. For the second command, it waits for at least two separators and a quiet
                // 200 ms.
                while (!host.HasExited && (printed == null || printed.Split("\n== ").Length <= screen || printed != Printed()))
                {
                    printed = Printed();
                    Thread.Sleep(200);
                }

                // Resolve looks up {text} in the last screen of what has been printed so far.
                host.StandardInput.WriteLine(Phone.Resolve(command, printed));
            }

            // No quit is sent, so the commands must end the app themselves, and the test fails if
            // the host runs past 60 seconds.
            Assert.True(host.WaitForExit(60000));
            return Printed();

            string Printed()
            {
                // Copies the shared text under the lock, so the loop compares and splits a
                // consistent snapshot.
                lock (output)
                    return output.ToString();
            }
        }
    }
}
