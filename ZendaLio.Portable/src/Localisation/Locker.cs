/*
 * Enumerates sixty-five members numbered 0 to 64 in declaration order, with MyLocker as 0 and the
 * default; since no value is set explicitly, inserting or reordering members changes the numbers
 * of all that follow.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Locker
    {
        MyLocker,

        Welcome,

        WelcomeExplanatory,

        WelcomeExplanatoryLineBreak,

        GetStarted,

        EnterPassword,

        EnterPasswordExplanatory,

        Password,

        PasswordExplanatory,

        Confirm,

        Cancel,

        Locker,

        CreatePasscode,

        CreatePasscodeExplanatory,

        ReEnterPasscodeToConfirm,

        ReEnterPasscode,

        PasscodeDoesNotMatch,

        LockerIsReady,

        LockerIsReadyExplanatory,

        OpenMyLocker,

        PasscodeSetup,

        /// <summary>
        /// The greetings run GoodAfternoon 21, GoodMorning 22, GoodEvening 23.
        /// </summary>
        GoodAfternoon,

        GoodMorning,

        GoodEvening,

        ForgotPasscodeQuestion,

        PasscodeTooManyTimes,

        IncorrectPasscode,

        ForgotPasscode,

        SendResetRequestExplanatory,

        SendResetRequest,

        ResetRequestSent,

        ResetRequestSentExplanatory,

        Done,

        PasscodeResetUnavailable,

        PasscodeResetUnavailableExplanatory,

        Close,

        FileHasBeenPutInLocker,

        EmptyLocker,

        EmptyLockerExplanatory,

        SearchPlaceholder,

        /// <summary>
        /// The filter names run MonthFilter 40, YearFilter 41, TypeFilter 42, DateFilter 43.
        /// </summary>
        MonthFilter,

        YearFilter,

        TypeFilter,

        DateFilter,

        Update,

        Search,

        NoResults,

        ShowFiles,

        ClearAll,

        FilterExplanatoryTime,

        Clear,

        ResetFilters,

        ShowingResults,

        /// <summary>
        /// Biometrics members sit at 53 to 56, from SignInWithBiometrics to
        /// EnableBiometricsExplanatory.
        /// </summary>
        SignInWithBiometrics,

        SignInWithBiometricsExplanatory,

        EnableBiometrics,

        EnableBiometricsExplanatory,

        FilterExplanatoryType,

        Offline,

        PasscodeRequired,

        SetupIsReady,

        NewFileInLocker,

        SetupUnavailableTitle,

        SetupUnavailable,

        /// <summary>
        /// EnterPasscode is 64, the last member.
        /// </summary>
        EnterPasscode
    }
}
