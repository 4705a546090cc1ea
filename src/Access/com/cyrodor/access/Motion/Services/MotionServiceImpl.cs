/*
 * Start and Stop only call doStart and doStop, which do nothing until a subclass overrides them.
 */
namespace com.cyrodor.access.Motion.Services {
    public class MotionServiceImpl : MotionService {

        protected virtual void doStart () { }
        protected virtual void doStop () { }

        public void Start () {
            doStart ();
        }

        public void Stop () {
            doStop ();
        }

    }

}
