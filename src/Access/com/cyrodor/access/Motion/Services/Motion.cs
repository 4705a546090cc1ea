/*
 * Offers one static entry point for motion sensing. Start and Stop go to a MotionService fetched
 * once from the Xamarin.Forms DependencyService, and calling OnShaked notifies subscribers of
 * RegisterOnShaked.
 */
using Xamarin.Forms;
using System;

namespace com.cyrodor.access.Motion.Services {

    public static class Motion {
				
		private static readonly object LockObject = new object();

	    private static MotionService iMotionService;

		private static MotionService MotionService {
			get {
				if (iMotionService == null) {
					// Double-checked so concurrent first callers resolve it once; a missing
					// registration throws instead of caching null, and the next access retries.
					lock (LockObject) {
						if (iMotionService == null) {
                            iMotionService = DependencyService.Get<MotionService>();
							if (iMotionService == null) {
								throw new Exception("must call com.cyrodor.access.Motion.Assembly.Init() before using this service");
							}
						}
					}
				}
				return iMotionService;
			}
		}

        public delegate void Shaked ();
        private static Shaked iShaked;
        public static event Shaked RegisterOnShaked {
            add { iShaked += value; }
            remove { iShaked -= value; }
        }
        public static void OnShaked () {
            // With no subscribers the delegate is null, so nothing is raised.
            if (iShaked != null) {
                iShaked ();
            }
        }

        public static void Start () {
            MotionService.Start ();
        }

        public static void Stop () {
            MotionService.Stop ();
        }

    }

}
