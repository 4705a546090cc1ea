/*
 * Base for enrollment pages that finish with a bool result. Setting a result pops back to the
 * navigation root on the main thread, fires the SelfEnrollComplete callback once and clears it,
 * then completes the base result. Popping the page reports false through the same path.
 */
using System;
using System.Threading.Tasks;
using Cyteno.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Authentication;

namespace com.cyrodor.Access.UI.Pages.Enrollment
{
    public abstract class EnrollmentBasePage : ContentPageAsync<bool>, ICentralModeOnly
    {
        public EnrollmentBasePage() : base(false)
        {
            Title = CustomTitle = TranslationData.ENROLLMENT;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; the base result is set only after the
        /// pop to root completes.
        /// </summary>
        public async override void SetResult(bool value)
        {
            await Device.InvokeOnMainThreadAsync(() => Navigation.PopToRootAsync(false)).DefaultIfExceptionAsync();
            // The callback is cleared after firing, so a later result does not invoke it again.
            WalletPageViewModel.SelfEnrollComplete?.Invoke();
            if (WalletPageViewModel.SelfEnrollComplete != null)
            {
                WalletPageViewModel.SelfEnrollComplete = null;
            }
            base.SetResult(value);
        }

        protected override void doOnPopped()
        {
            // Popping counts as a false result, which also triggers the pop to root and the
            // callback.
            SetResult(false);
            base.doOnPopped();
        }
    }

}
