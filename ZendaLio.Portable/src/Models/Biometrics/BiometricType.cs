/*
 * Kinds of biometric sensor, with None as the zero default.
 */
namespace ZendaLio.Portable.Models.Biometrics
{
    public enum BiometricType
    {
        None,
        Fingerprint,
        Face
    }
}
