/*
 * Names of onboarding steps, kept as string identifiers.
 */
namespace ZendaLio.Portable.Models
{
    public static class OnboardingSteps
    {
        public static readonly string ResetPassword = "ResetPassword";
        public static readonly string SetupRecoveryMethods = "SetupRecoveryMethods";
    }
}
