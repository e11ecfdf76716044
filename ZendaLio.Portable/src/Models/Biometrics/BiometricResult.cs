/*
 * Outcome of a biometric check: a result status together with a passcode string.
 */
namespace ZendaLio.Portable.Models.Biometrics
{
    public class BiometricResult
    {
        public string Passcode { get; set; }
        public BiometricResultStatus Status { get; set; }
    }
}
