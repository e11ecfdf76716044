/*
 * Results of checking biometric support; Available is member zero, so an uninitialised value reads
 * as available.
 */
namespace ZendaLio.Portable.Models.Biometrics
{
    public enum BiometricAvailability
    {
        Available,
        NoImplementation,
        NoApi,
        NoPermission,
        NoSensor,
        NoFingerprint,
        NoFallback,
        Unknown,
        Denied
    }
}
