using System;

namespace com.cyrodor.Access.UI.Controls
{
    /// <summary>
    /// The code cells of the one-time password pages: an ActivationEntry that raises events for
    /// each change of the code (whether it is complete, and the 1-based cell that changed) and for
    /// the keyboard's Done key (with the code typed so far).
    /// </summary>
    public class OTPEntry : ActivationEntry
    {
        public event Action<bool, int> OnActivissionCode;
        public event Action<object> OnDoneClick;
        /// <summary>
        /// The same events for a page that listens to the code as an object; none is raised from
        /// the cells themselves.
        /// </summary>
        public event Action<bool, int> OnActivissionCodeObject;
        public event Action<object> OnDoneCodeObject;

        public OTPEntry() : base()
        {
            Completed = (isDone, index) => OnActivissionCode?.Invoke(isDone, index);
            foreach (var cell in cellList)
            {
                cell.Completed += (sender, e) => OnDoneClick?.Invoke(GetCode());
            }
        }
    }
}
