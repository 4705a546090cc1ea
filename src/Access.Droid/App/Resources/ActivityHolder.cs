using Android.App;
using Android.Content;
using Android.OS;   

namespace App.Resources
{
    // All client should add this line next to where they call super.onCreate
    // ActivityHolder.Initialize(this);

    public static class ActivityHolder
    {
        private static bool isInitialized;

        private static Activity activity;

        public static Activity CurrentActivity
        {
            get
            {
                return activity;
            }
            private set
            {
                activity = value;
            }
        }

        /// <summary>
        /// Each call with a new activity replaces the held one, so a recreated activity
        /// takes the place of the destroyed one.
        /// </summary>
        public static void Initialize(Activity toInit)
        {
            if (isInitialized && activity == toInit)
            {
                return;    
            }

            CurrentActivity = toInit;
            isInitialized = true;
        }
    }
}
