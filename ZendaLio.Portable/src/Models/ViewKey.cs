namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// The screens that can be opened by key rather than by view model; None opens nothing.
    /// </summary>
    public enum ViewKey
    {
        None,
        Login,
        AppLibrary,
        AppMaster,
        AppDetails,
        Settings,
        ForgotPassword,
        ChangePassword,
        UserProfile,
        Register,
        PostForm,
        BuildLoad,
        ExternalLoginProviders,
        TELVIDORRegistration,
        TELVIDORForgotPassword,
        TELVIDORForgotPasswordConfirmation,
        HtmlInfo,
        TermsOverlay,
        UserList,
        NotificationCenter,
        PeopleDirectory,
        Contact,
        Welcome,
        NewUserRegistration,
        NewPassword,
        SetMobileRecovery,
        OnboardingSuccess,
        MobileConfirmation,
        MixedForgotPassword,
        PasswordRecoveryResult,
        Permissions
    }
}
