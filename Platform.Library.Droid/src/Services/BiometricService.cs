/*
 * Reports which biometric type the device offers by combining the fingerprint plugin's
 * availability result with a check for face hardware.
 */
using ZendaLio.Forms.Services;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content.PM;
using ZendaLio.Portable.Models.Biometrics;
using Application = Android.App.Application;

namespace Platform.Library.Droid.Services
{
    public class BiometricService : BiometricServiceBase
    {
        public BiometricService(Plugin.Fingerprint.Abstractions.IFingerprint fingerprint) : base(fingerprint)
        {
        }
        
        /// <summary>
        /// Available, NoFingerprint and NoPermission all count as having biometric hardware, even
        /// when nothing is enrolled or permission is missing. Any other result gives None. A device
        /// that declares the face feature reports Face even if it also has a fingerprint sensor;
        /// otherwise it reports Fingerprint.
        /// </summary>
        public override async Task<BiometricType> GetBiometricsType()
        {
            var availability = await _fingerprint.GetAvailabilityAsync();
            switch (availability)
            {
                case Plugin.Fingerprint.Abstractions.FingerprintAvailability.Available:
                case Plugin.Fingerprint.Abstractions.FingerprintAvailability.NoFingerprint:
                case Plugin.Fingerprint.Abstractions.FingerprintAvailability.NoPermission:
                    return Application.Context.PackageManager.HasSystemFeature("android.hardware.biometrics.face")
                        ? BiometricType.Face : BiometricType.Fingerprint;
            }
            return BiometricType.None;
        }
    }
}
