/*
 * Lists the text keys for the sign-in, registration, workspace and password-recovery screens. Each
 * member takes an implicit value that counts up from zero in declaration order, so any code that
 * stores or compares these keys as integers depends on that order.
 */
namespace ZendaLio.Portable.Localisation
{
    /// <summary>
    /// Keys for login, registration and recovery text.
    /// </summary>
    public enum Onboarding
    {
        /// <summary>
        /// As the first member with no explicit value, GetStarted is zero, which is also what
        /// default(Onboarding) and any unassigned field of this type hold.
        /// </summary>
        GetStarted,

        AlreadyCompletedRegistration,

        Username,

        AgreeTermsOfUse,

        Password,

        TempPassword,

        ForgotPassword,

        RegisterGetStarted,

        UserOrPasswordIncorrect,

        LockedOut,

        NeedToRegister,

        YouNeedToRegister,

        CompleteRegistration,

        EnterTempPassword,

        EnterOrgPassword,

        AlreadyRegistered,

        BackToLogin,

        ChooseNewPassword,

        ChooseRecoveryOption,

        PasswordSentReminder,

        DetailsNotShared,

        DoThisLater,

        WhatEmail,

        OrgWontSeeDetails,

        VerifyEmail,

        ResendEmailVerification,

        WhatPhone,

        EnterCodeSentViaText,

        ResendMobileVerification,

        ResetPassword,

        EnterPasswordToReset,

        UserNotFound,

        NoRecoverySetup,

        ContactSupportPassword,

        ChooseRecoveryMethod,

        ResetPasswordSelect,

        ResetLinkSent,

        ClickLinkInEmail,

        NewPassword,

        NewHereGetStarted,

        ConfirmNewPassword,

        PickNewPassword,

        PasswordCriteria,

        PasswordsDontMatch,

        SendMeEmail,

        SendMeText,

        RemoveMobile,

        RemoveEmail,

        RemoveRecovery,

        RemoveRecoveryConfirm,

        IssueAutoLogin,

        UsernameNotEmpty,

        PasswordNotEmpty,

        PopupRequiredLogin,

        Login,

        ChangeYourPassword,

        RepeatPassword,

        RegisterYourAccount,

        RegisterWithOrg,

        PasswordSameAsOld,

        EnterValidEmail,

        EnterValidPhone,

        BackToRecovery,

        IncorrectCode,

        LoginFailed,

        UpdateRequired,

        PleaseUpdate,

        YoureIn,

        RegistrationSuccessful,

        StartExploring,

        /// <summary>
        /// PasswordSentReminderSms (value 70) is its own key, apart from PasswordSentReminder
        /// (value 19), so the two can carry different text.
        /// </summary>
        PasswordSentReminderSms,

        MobileNumberUpdated,

        MobileNumberRemoved,

        SetPasswordRecovery,

        PhoneAlreadyAssociated,

        AddMobile,

        UpdateMobile,

        TextMessageLinkWeSentYou,

        LogInToYourWorkspace,

        EnterWorkspaceName,

        WorkspaceName,

        YourWorkspaceName,

        HaventSetupWorkspace,

        WorkspaceUnrecognised,

        ChangeWorkspace,

        EnterNewPassword,

        CurrentPassword,

        EnterCurrentPassword,

        CurrentPasswordIncorrect,

        EnableBiometrics,

        EnableBiometricsDescription,

        EnterWorkspaceDescription,

        EnterWorkspaceTitle,

        WorkspaceNameLabel,

        WorkspaceNamePlaceholder,

        ForgotPasswordDescription,

        ForgotPasswordTitle,

        /// <summary>
        /// ForgotPassword (6), ForgotPasswordTitle (96) and ForgottenPassword (97) are three
        /// separate keys, so each can map to its own text.
        /// </summary>
        ForgottenPassword,

        SignIn,

        MobileConfirmationTitle,

        ResendCode,

        AlreadyRegisteredButton,

        CreateAccountButton,

        MustRegisterBody,

        MustRegisterTitle,

        ConfirmPassword,

        NewPasswordDescription,

        NewPasswordTitle,

        /// <summary>
        /// As the last of 109 members, AlreadyHaveAccount has value 108. Adding a key after it
        /// keeps every existing value, while inserting one earlier raises each later value by one.
        /// </summary>
        AlreadyHaveAccount
    }
}
