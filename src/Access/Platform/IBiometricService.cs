/*
 * Biometric prompt contract: check availability and Face ID, authenticate with a message, and
 * cancel or stop listening.
 */
using System.Threading.Tasks;
namespace Platform
{
    public interface IBiometricService
    {
        bool AllowTouchID();
        Task<BiometricResult> BiometricsAuthenticated(string message, bool onlyVibrateWhenFail = false, string title = "");
        void Cancel();
        void StopListening();
        bool IsFaceID();
    }
}
