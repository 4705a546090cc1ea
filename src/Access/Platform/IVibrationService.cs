/*
 * Vibrates for a duration, optionally with sound.
 */
#nullable enable
namespace Platform
{
    public interface IVibrationService
    {
        void Start(bool withSound, int duration);
    }
}
