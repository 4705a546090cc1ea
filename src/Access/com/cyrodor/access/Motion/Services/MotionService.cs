/*
 * Contract for starting and stopping platform motion sensing.
 */
namespace com.cyrodor.access.Motion.Services {
    public interface MotionService {

        void Start ();
        void Stop ();

    }

}
