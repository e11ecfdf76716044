/*
 * The contexts an onboarding view can appear in: onboarding, settings or retroactive.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable
{
    public enum OnboardingViewType
    {
        Onboarding,
        Settings,
        Retroactive
    }
}
