/*
 * Base for vibration services, where the public Start passes both arguments unchanged to the
 * overridable doStart.
 */
namespace App.Platform {



    using global::Platform;





    public abstract class VibrationServiceBase: IVibrationService
    {
        /// <summary>
        /// The default body is empty, so a subclass that does not override this makes Start do
        /// nothing.
        /// </summary>
        public  virtual void doStart (
                                      bool withSound,
                                      int duration
                             )
        {
        }

        public void Start (
                             bool withSound,
                             int duration
                     )
        {
            doStart (withSound,duration);

        }

    }
}
