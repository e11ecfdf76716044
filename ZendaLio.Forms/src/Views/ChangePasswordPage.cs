using ZendaLio.Forms.Views.Onboarding;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Changing the password from the settings: the new-password form, over NewPasswordViewModel,
    /// which asks for the current password and calls the API's ChangePassword.
    /// </summary>
    public class ChangePasswordPage : NewPasswordPage
    {
    }
}
