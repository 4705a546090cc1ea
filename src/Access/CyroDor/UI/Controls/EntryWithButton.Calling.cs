using System;
using System.Threading.Tasks;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class EntryWithButton
    {
        /// <summary>
        /// Runs the action while the control shows its loading and takes no input; a second call
        /// while one runs is ignored.
        /// </summary>
        public async Task TrustBlockUiCalling(Func<Task> action)
        {
            if (ShowLoading)
            {
                return;
            }
            ShowLoading = true;
            Enabled = false;
            try
            {
                await action();
            }
            finally
            {
                ShowLoading = false;
                Enabled = true;
            }
        }
    }
}
