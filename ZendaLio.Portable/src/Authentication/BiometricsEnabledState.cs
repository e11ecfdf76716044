/*
 * Three independent settable flags: whether biometrics are available, whether they are enabled,
 * and whether this is the first access after login.
 */
namespace ZendaLio.Portable.Authentication
{
    public class BiometricsEnabledState
    {
        public bool IsAvailable { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsFirstAccessAfterLogin { get; set; }
    }
}
